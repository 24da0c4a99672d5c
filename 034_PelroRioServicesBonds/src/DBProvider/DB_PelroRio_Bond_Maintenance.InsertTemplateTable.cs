/*
 * Inserts one bond template record into a table chosen by product subtype and hands the new row's
 * serial number back through a ref argument. DB_Insert_To_TemplateTable first reads an
 * entity-level setting. It then builds a single INSERT statement whose column list and VALUES list
 * grow in step, binds up to 144 named parameters from the template data object, and runs the
 * statement as a scalar query inside a transaction on the caller's connection. The same setting
 * test decides the extra columns, the extra placeholders and the extra parameters, so those places
 * must change together. QuoteTableName bracket-quotes the subtype before it goes into the SQL
 * text, because SQL cannot bind a table name as a parameter.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.Bonds.DataContract;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.LSS;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;


namespace PelroRio.Services.Bonds.DBProvider
{
    partial class DB_PelroRio_Bond_Maintenance
    {
        /// <summary>
        /// Inserts one bond template row into the table named by PRODUCTSUBTYPE, inside its own
        /// transaction. On success it commits, sets Sr_No to the new row's Sr_No and returns true.
        /// If the insert returns 0 it rolls back and returns false, leaving Sr_No unchanged. Any
        /// exception rolls back, is logged and is rethrown wrapped in PelroRioServiceException.
        /// </summary>
        public Boolean DB_Insert_To_TemplateTable(IFINIQDBAccess oConn, string note_master_id, PelroRio_Bonds_Insert_Update_Template_Data objTemplateData, ref long Sr_No)
        {
            string strSQL = string.Empty;           

            // The array is sized for the largest case: 112 base parameters at indexes 0–111, plus
            // 32 India-specific ones at 112–143. When the setting is off, the last 32 slots stay
            // null in the array handed to the query.
            IDbDataParameter[] oIDbDataParameter = new IDbDataParameter[144];
            // This runs before the try, so a non-numeric EntityID raises FormatException from
            // int.Parse without the catch block's rollback, logging or wrapping. The result is
            // only tested with Contains("Y"), so any value that holds a capital Y turns the India
            // columns on, and a lowercase "y" does not.
            string indiaRatingconfig = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableBondMaintenance_IND_BONDS", (long)int.Parse(objTemplateData.EntityID), "");

            try
            {
                // From here on, every exit path either commits or rolls back this transaction.
                oConn.BeginTransaction(OnErrorAction.RollBack);
                

                // The subtype picks the target table in schema PelroRioApp. It is quoted rather
                // than parameterized because identifiers cannot be bound.
                strSQL = " INSERT INTO PelroRioApp. " + QuoteTableName(objTemplateData.PRODUCTSUBTYPE) + DB_Com_Methods.WRLC();
                // Column order here must match the placeholder order in the VALUES list built
                // below, position by position. Adding a column means adding its placeholder at the
                // same spot and binding a parameter with that exact placeholder name.
                strSQL = strSQL + "(Template_ID,Product_Name,ISINCode,TICKERCODE,ID_BB_GLOBAL,ISSUER,MTY_TYP,Status,SECTOR,LTV_Perc,PRR_LEV,Primary_Market_YN,Cutoff_Time,Offer_end_date,OptionDeferral,Reoffer_Price,Rebate,";
                strSQL = strSQL + "MoodysRating,SP_Rate,FITCH_RATE,GUARANTOR_NAME,MoodysGrntr,FitchGrntr,SPGrntr,AMT_ISSUED,AMT_OUTSTANDING,UNDERLYING_ASSET,CPN,CPN_FREQ,CPN_TYP,RESET_IDX,BASIC_SPREAD,FLT_BENCH_MULTIPLIER,REFIX_FREQ,NXT_REFIX_DT,REFERENCE_INDEX,";
                strSQL = strSQL + "ISSUE_DT,FIRST_SETTLE_DT,FIRST_CPN_DT,INT_ACC_DT,GILTS_EX_DVD_DT,NXT_CPN_DT,PREV_CPN_DT,CALC_MATURITY,STEPUP_DT,WORKOUT_DT_BID,DAY_CNT_DES,DAYS_TO_SETTLE,CALLABLE,CALL_FEATURE,NXT_CALL_DT,NXT_CALL_PX,NXT_PAR_CALL_DT,";
                strSQL = strSQL + "PX_BID,PX_ASK,YLD_YTM_BID,YLD_YTM_ASK,PCT_PAR_QUOTED,PAR_AMT,REDEMP_VAL,MIN_PIECE,MIN_INCREMENT,STEPUP_CPN,WORKOUT_PX_BID,AI_Rounding,PUTABLE,PUT_FEATURE,NXT_PUT_DT,NXT_PUT_PX,";
                strSQL = strSQL + "CRNCY,REDEMP_CRNCY,TRADE_CRNCY,Subordinated_YN,Convertible_YN,IS_PERPETUAL,EXCHANGEABLE,EXTENDIBLE,US_Source_YN,High_Yield_YN,Unrated_YN,Deferred_Interest_Payment,DUAL_CRNCY,SINKABLE,Remarks,Validity_Date,NXT_SINK_DT,NXT_SINK_AMT,PRODUCTSUBTYPE,NXT_PAR_PUT_DT,CNTRY_OF_INCORPORATION,CALC_TYP_DES,Created_At,Created_By,HK_On_Shelf,COUNTRY,PX_DIRTY_CLEAN";
                strSQL = strSQL + ",Sinking_Fund_Factor";
                strSQL = strSQL + ",CPN_FREQ1";
                // For these four columns the placeholder names differ from the column names; for
                // example LTV2_Perc is filled from @NM_Bonds_LTV2. Only the placeholder has to
                // match the bound parameter's name.
                strSQL = strSQL + ",LTV2_Perc,Product_Section,Investment_Objective,Execution_only";
                strSQL = strSQL + ",RMB,Early_Call,Pref_Capital_Sec,CH_37,Loss_Absorption";


                // The India rating and outlook columns are listed only when the setting contains
                // Y. The placeholders at the matching VALUES block and parameters 112–123 use the
                // same test, so the three stay aligned.
                if (indiaRatingconfig.Contains("Y")) {
                    strSQL = strSQL + ",IndiaRatings,BrickworksRating,SMERARating,ACUITE,OtherRating";
                    strSQL = strSQL + ",MoodysOutLook,SPOutlook,FitchOutlook,IndiaOutlook,BrickworksOutlook";
                    strSQL = strSQL + ",SMERAOutLook,ACUITEOutlook";
                }

                // These five columns sit between the two conditional blocks, so their position in
                // both lists depends on where that split falls.
                strSQL = strSQL + ",OPICS_Setup_Cmpltd,TemplateType,Sharia_Compliance_Flag,Restricted_Nations,BOND_TYPE";

                if (indiaRatingconfig.Contains("Y"))
                {
                    strSQL = strSQL + ",Call_Notification_Time,Put_Notification_Time,Pay_In_date,Coupon_Step_Up,Step_Up_Coupon_Rate,Step_Down_Coupon_Rate";
                    strSQL = strSQL + ",Registrar,IssueMode,TradingMode,Depository,Settlement_Through,Record_Days,Trustee,Seniority,Placement,ListedYN ,TaxableYN";
                    // Both branches close the column list. With the setting on it ends after
                    // PrincipleRepaid; otherwise it ends right after BOND_TYPE.
                    strSQL = strSQL + ",DeemAllotDate, InterestRepaid, PrincipleRepaid)";
                }
                else { 
                   strSQL = strSQL + ")";
                }

                // OUTPUT Inserted.Sr_No returns the new row's Sr_No as a one-row result, which
                // ExecuteIntegerScalar reads below. In SQL Server this clause must sit between the
                // column list and VALUES.
                strSQL = strSQL + " OUTPUT Inserted.Sr_No ";
                strSQL = strSQL + "VALUES(@Template_ID, @Product_Name, @ISINCode,@TICKERCODE,@ID_BB_GLOBAL,@ISSUER,@MTY_TYP,@Status,@SECTOR,@LTV_Perc,@PRR_LEV,@Primary_Market_YN,@Cutoff_Time,@Offer_end_date,@OptionDeferral,@Reoffer_Price,@Rebate,";
                strSQL = strSQL + "@MoodysRating,@SP_Rate,@FITCH_RATE,@GUARANTOR_NAME,@MoodysGrntr,@FitchGrntr,@SPGrntr,@AMT_ISSUED,@AMT_OUTSTANDING,@UNDERLYING_ASSET,@CPN,@CPN_FREQ,@CPN_TYP,@RESET_IDX,@BASIC_SPREAD,@FLT_BENCH_MULTIPLIER,@REFIX_FREQ,@NXT_REFIX_DT,@REFERENCE_INDEX,";
                strSQL = strSQL + "@ISSUE_DT,@FIRST_SETTLE_DT,@FIRST_CPN_DT,@INT_ACC_DT,@GILTS_EX_DVD_DT,@NXT_CPN_DT,@PREV_CPN_DT,@CALC_MATURITY,@STEPUP_DT,@WORKOUT_DT_BID,@DAY_CNT_DES,@DAYS_TO_SETTLE,@CALLABLE,@CALL_FEATURE,@NXT_CALL_DT,@NXT_CALL_PX,@NXT_PAR_CALL_DT,";
                strSQL = strSQL + "@PX_BID,@PX_ASK,@YLD_YTM_BID,@YLD_YTM_ASK,@PCT_PAR_QUOTED,@PAR_AMT,@REDEMP_VAL,@MIN_PIECE,@MIN_INCREMENT,@STEPUP_CPN,@WORKOUT_PX_BID,@AI_Rounding,@PUTABLE,@PUT_FEATURE,@NXT_PUT_DT,@NXT_PUT_PX,";
                strSQL = strSQL + "@CRNCY,@REDEMP_CRNCY,@TRADE_CRNCY,@Subordinated_YN,@Convertible_YN,@IS_PERPETUAL,@EXCHANGEABLE,@EXTENDIBLE,@US_Source_YN,@High_Yield_YN,@Unrated_YN,@Deferred_Interest_Payment,@DUAL_CRNCY,@SINKABLE,@Remarks,@Validity_Date,@NXT_SINK_DT,@NXT_SINK_AMT,@PRODUCTSUBTYPE,@NXT_PAR_PUT_DT,@CNTRY_OF_INCORPORATION,@CALC_TYP_DES,@Created_At,@Created_By,@HK_On_Shelf,@COUNTRY,@PX_DIRTY_CLEAN";
                strSQL = strSQL + ",@Sinking_Fund_Factor";
                strSQL = strSQL + ",@CPN_FREQ1";
                strSQL = strSQL + ",@NM_Bonds_LTV2,@NM_Product_Section,@NM_Investment_Objective,@NM_Execution_only";
                strSQL = strSQL + ",@RMB,@Early_Call,@Pref_Capital_Sec,@CH_37,@Loss_Absorption";


                if (indiaRatingconfig.Contains("Y")) {
                    strSQL = strSQL + ",@IndiaRatings,@BrickworksRating,@SMERARating,@ACUITE,@OtherRating";
                    strSQL = strSQL + ",@MoodysOutLook,@SPOutlook,@FitchOutlook,@IndiaOutlook,@BrickworksOutlook";
                    strSQL = strSQL + ",@SMERAOutLook,@ACUITEOutlook";
                }

                // @Bond_Type fills the BOND_TYPE column; the case difference does not matter as
                // long as it matches the parameter name at index 111.
                strSQL = strSQL + ",@OPICS_Setup_Cmpltd,@TemplateType,@Sharia_Compliance_Flag,@Restricted_Nations,@Bond_Type";

                if (indiaRatingconfig.Contains("Y"))
                {
                    strSQL = strSQL + ",@Call_Notification_Time,@Put_Notification_Time,@Pay_In_date,@Coupon_Step_Up,@Step_Up_Coupon_Rate,@Step_Down_Coupon_Rate ";
                    strSQL = strSQL + ",@Registrar,@IssueMode,@TradingMode,@Depository,@Settlement_Through,@Record_Days,@Trustee,@Seniority,@Placement,@ListedYN ,@TaxableYN";
                    strSQL = strSQL + ",@DeemAllotDate, @InterestRepaid, @PrincipleRepaid)";
                }
                else
                {
                    strSQL = strSQL + ")";
                }

                // Most values are turned into text with ToString() and tagged with the DbType the
                // column expects. If a reference-type property is null, ToString() throws
                // NullReferenceException, which reaches the catch block, rolls back and is
                // rethrown wrapped.
                oIDbDataParameter[0] = oConn.GetINParameter("@Template_ID", objTemplateData.Template_ID.ToString(), DbType.Int32);
                oIDbDataParameter[1] = oConn.GetINParameter("@Product_Name", objTemplateData.Product_Name.ToString(), DbType.String);
                oIDbDataParameter[2] = oConn.GetINParameter("@ISINCode", objTemplateData.ISINCode.ToString(), DbType.String);
                oIDbDataParameter[3] = oConn.GetINParameter("@TICKERCODE", objTemplateData.TICKERCODE.ToString(), DbType.String);
                oIDbDataParameter[4] = oConn.GetINParameter("@ID_BB_GLOBAL", objTemplateData.ID_BB_GLOBAL.ToString(), DbType.String);
                // ISSUER, the three guarantor ratings and CALL_FEATURE are passed as they are,
                // without a ToString() call.
                oIDbDataParameter[5] = oConn.GetINParameter("@ISSUER", objTemplateData.ISSUER, DbType.String);
                oIDbDataParameter[6] = oConn.GetINParameter("@MTY_TYP", objTemplateData.MTY_TYP.ToString(), DbType.String);
                oIDbDataParameter[7] = oConn.GetINParameter("@Status", objTemplateData.Status.ToString(), DbType.String);
                oIDbDataParameter[8] = oConn.GetINParameter("@SECTOR", objTemplateData.SECTOR.ToString(), DbType.String);
                // Numeric fields are sent as their text form tagged DbType.Double, so an LTV_Perc
                // of 65.5 goes out as "65.5" with type Double.
                oIDbDataParameter[9] = oConn.GetINParameter("@LTV_Perc", objTemplateData.LTV_Perc.ToString(), DbType.Double);
                oIDbDataParameter[10] = oConn.GetINParameter("@PRR_LEV", objTemplateData.PRR_LEV.ToString(), DbType.String);
                oIDbDataParameter[11] = oConn.GetINParameter("@Primary_Market_YN", objTemplateData.Primary_Market_YN.ToString(), DbType.String);
                oIDbDataParameter[12] = oConn.GetINParameter("@Cutoff_Time", objTemplateData.CutOff_Time.ToString(), DbType.String);
                oIDbDataParameter[13] = oConn.GetINParameter("@Offer_end_date", Core_Date.PelroRioDate(objTemplateData.Offer_end_date), DbType.DateTime);
                oIDbDataParameter[14] = oConn.GetINParameter("@OptionDeferral", objTemplateData.OptionDeferral.ToString(), DbType.String);
                oIDbDataParameter[15] = oConn.GetINParameter("@Reoffer_Price", objTemplateData.Reoffer_Price.ToString(), DbType.Double);
                oIDbDataParameter[16] = oConn.GetINParameter("@Rebate", objTemplateData.Rebate.ToString(), DbType.Double);
                oIDbDataParameter[17] = oConn.GetINParameter("@MoodysRating", objTemplateData.MoodysRating.ToString(), DbType.String);
                oIDbDataParameter[18] = oConn.GetINParameter("@SP_Rate", objTemplateData.SP_RATE.ToString(), DbType.String);
                oIDbDataParameter[19] = oConn.GetINParameter("@FITCH_RATE", objTemplateData.FITCH_RATE.ToString(), DbType.String);
                oIDbDataParameter[20] = oConn.GetINParameter("@GUARANTOR_NAME", objTemplateData.GUARANTOR_NAME.ToString(), DbType.String);
                oIDbDataParameter[21] = oConn.GetINParameter("@MoodysGrntr", objTemplateData.MoodysGrntr, DbType.String);
                oIDbDataParameter[22] = oConn.GetINParameter("@FitchGrntr", objTemplateData.FitchGrntr, DbType.String);
                oIDbDataParameter[23] = oConn.GetINParameter("@SPGrntr", objTemplateData.SPGrntr, DbType.String);
                oIDbDataParameter[24] = oConn.GetINParameter("@AMT_ISSUED", objTemplateData.AMT_ISSUED.ToString(), DbType.Double);
                oIDbDataParameter[25] = oConn.GetINParameter("@AMT_OUTSTANDING", objTemplateData.AMT_OUTSTANDING.ToString(), DbType.Double);
                oIDbDataParameter[26] = oConn.GetINParameter("@Underlying_Asset", objTemplateData.Underlying_Asset.ToString(), DbType.String);
                oIDbDataParameter[27] = oConn.GetINParameter("@CPN", objTemplateData.CPN.ToString(), DbType.Double);
                oIDbDataParameter[28] = oConn.GetINParameter("@CPN_FREQ", objTemplateData.CPN_FREQ.ToString(), DbType.String);
                oIDbDataParameter[29] = oConn.GetINParameter("@CPN_TYP", objTemplateData.CPN_TYP.ToString(), DbType.String);
                oIDbDataParameter[30] = oConn.GetINParameter("@RESET_IDX", objTemplateData.RESET_IDX.ToString(), DbType.String);
                oIDbDataParameter[31] = oConn.GetINParameter("@BASIC_SPREAD", objTemplateData.BASIC_SPREAD.ToString(), DbType.Double);
                oIDbDataParameter[32] = oConn.GetINParameter("@FLT_BENCH_MULTIPLIER", objTemplateData.FLT_BENCH_MULTIPLIER.ToString(), DbType.String);
                oIDbDataParameter[33] = oConn.GetINParameter("@REFIX_FREQ", objTemplateData.REFIX_FREQ.ToString(), DbType.String);
                oIDbDataParameter[34] = oConn.GetINParameter("@NXT_REFIX_DT", Core_Date.PelroRioDate(objTemplateData.NXT_REFIX_DT), DbType.DateTime);
                oIDbDataParameter[35] = oConn.GetINParameter("@REFERENCE_INDEX", objTemplateData.REFERENCE_INDEX.ToString(), DbType.String);
                oIDbDataParameter[36] = oConn.GetINParameter("@ISSUE_DT", Core_Date.PelroRioDate(objTemplateData.ISSUE_DT), DbType.DateTime);
                oIDbDataParameter[37] = oConn.GetINParameter("@FIRST_SETTLE_DT", Core_Date.PelroRioDate(objTemplateData.FIRST_SETTLE_DT), DbType.DateTime);
                oIDbDataParameter[38] = oConn.GetINParameter("@FIRST_CPN_DT", Core_Date.PelroRioDate(objTemplateData.FIRST_CPN_DT), DbType.DateTime);
                oIDbDataParameter[39] = oConn.GetINParameter("@INT_ACC_DT", Core_Date.PelroRioDate(objTemplateData.INT_ACC_DT), DbType.DateTime);
                oIDbDataParameter[40] = oConn.GetINParameter("@GILTS_EX_DVD_DT", Core_Date.PelroRioDate(objTemplateData.GILTS_EX_DVD_DT), DbType.DateTime);
                oIDbDataParameter[41] = oConn.GetINParameter("@NXT_CPN_DT", Core_Date.PelroRioDate(objTemplateData.NXT_CPN_DT), DbType.DateTime);
                oIDbDataParameter[42] = oConn.GetINParameter("@PREV_CPN_DT", Core_Date.PelroRioDate(objTemplateData.PREV_CPN_DT), DbType.DateTime);
                oIDbDataParameter[43] = oConn.GetINParameter("@CALC_MATURITY", Core_Date.PelroRioDate(objTemplateData.CALC_MATURITY), DbType.DateTime);
                oIDbDataParameter[44] = oConn.GetINParameter("@STEPUP_DT", Core_Date.PelroRioDate(objTemplateData.STEPUP_DT), DbType.DateTime);
                oIDbDataParameter[45] = oConn.GetINParameter("@WORKOUT_DT_BID", Core_Date.PelroRioDate(objTemplateData.WORKOUT_DT_BID), DbType.DateTime);
                oIDbDataParameter[46] = oConn.GetINParameter("@DAY_CNT_DES", objTemplateData.DAY_CNT_DES.ToString(), DbType.String);
                oIDbDataParameter[47] = oConn.GetINParameter("@DAYS_TO_SETTLE", objTemplateData.DAYS_TO_SETTLE.ToString(), DbType.String);
                oIDbDataParameter[48] = oConn.GetINParameter("@CALLABLE", objTemplateData.CALLABLE.ToString(), DbType.String);
                oIDbDataParameter[49] = oConn.GetINParameter("@CALL_FEATURE", objTemplateData.CALL_FEATURE, DbType.String);
                oIDbDataParameter[50] = oConn.GetINParameter("@NXT_CALL_DT", Core_Date.PelroRioDate(objTemplateData.NXT_CALL_DT), DbType.DateTime);
                oIDbDataParameter[51] = oConn.GetINParameter("@NXT_CALL_PX", objTemplateData.NXT_CALL_PX.ToString(), DbType.Double);
                oIDbDataParameter[52] = oConn.GetINParameter("@NXT_PAR_CALL_DT", Core_Date.PelroRioDate(objTemplateData.NXT_PAR_CALL_DT), DbType.DateTime);
                oIDbDataParameter[53] = oConn.GetINParameter("@PX_BID", objTemplateData.PX_BID.ToString(), DbType.Double);

                // A zero ask price is bound as the string "0" with DbType.String. Any other ask
                // price is bound as Double from its text form.
                if (objTemplateData.PX_ASK == 0)
                {
                    oIDbDataParameter[54] = oConn.GetINParameter("@PX_ASK", "0", DbType.String);
                }
                else if (objTemplateData.PX_ASK.ToString() == "")
                {
                    oIDbDataParameter[54] = oConn.GetINParameter("@PX_ASK", "0", DbType.String);
                }
                else
                {
                    oIDbDataParameter[54] = oConn.GetINParameter("@PX_ASK", objTemplateData.PX_ASK.ToString(), DbType.Double);
                }

                oIDbDataParameter[55] = oConn.GetINParameter("@YLD_YTM_BID", objTemplateData.YLD_YTM_BID.ToString(), DbType.Double);
                oIDbDataParameter[56] = oConn.GetINParameter("@YLD_YTM_ASK", objTemplateData.YLD_YTM_ASK.ToString(), DbType.Double);
                oIDbDataParameter[57] = oConn.GetINParameter("@PCT_PAR_QUOTED", objTemplateData.PCT_PAR_QUOTED.ToString(), DbType.String);
                oIDbDataParameter[58] = oConn.GetINParameter("@PAR_AMT", objTemplateData.PAR_AMT.ToString(), DbType.Double);
                oIDbDataParameter[59] = oConn.GetINParameter("@REDEMP_VAL", objTemplateData.REDEMP_VAL.ToString(), DbType.Double);
                oIDbDataParameter[60] = oConn.GetINParameter("@MIN_PIECE", objTemplateData.MIN_PIECE.ToString(), DbType.Double);
                oIDbDataParameter[61] = oConn.GetINParameter("@MIN_INCREMENT", objTemplateData.MIN_INCREMENT.ToString(), DbType.Double);
                oIDbDataParameter[62] = oConn.GetINParameter("@STEPUP_CPN", objTemplateData.STEPUP_CPN.ToString(), DbType.Double);
                oIDbDataParameter[63] = oConn.GetINParameter("@WORKOUT_PX_BID", objTemplateData.WORKOUT_PX_BID.ToString(), DbType.Double);
                oIDbDataParameter[64] = oConn.GetINParameter("@AI_Rounding", objTemplateData.AI_Rounding.ToString(), DbType.String);
                oIDbDataParameter[65] = oConn.GetINParameter("@PUTABLE", objTemplateData.PUTABLE.ToString(), DbType.String);
                oIDbDataParameter[66] = oConn.GetINParameter("@PUT_FEATURE", objTemplateData.PUT_FEATURE.ToString(), DbType.String);
                oIDbDataParameter[67] = oConn.GetINParameter("@NXT_PUT_DT", Core_Date.PelroRioDate(objTemplateData.NXT_PUT_DT), DbType.DateTime);
                oIDbDataParameter[68] = oConn.GetINParameter("@NXT_PUT_PX", objTemplateData.NXT_PUT_PX.ToString(), DbType.Double);
                oIDbDataParameter[69] = oConn.GetINParameter("@CRNCY", objTemplateData.CRNCY.ToString(), DbType.String);
                oIDbDataParameter[70] = oConn.GetINParameter("@REDEMP_CRNCY", objTemplateData.REDEMP_CRNCY.ToString(), DbType.String);
                oIDbDataParameter[71] = oConn.GetINParameter("@TRADE_CRNCY", objTemplateData.TRADE_CRNCY.ToString(), DbType.String);
                oIDbDataParameter[72] = oConn.GetINParameter("@Subordinated_YN", objTemplateData.Subordinated_YN.ToString(), DbType.String);
                oIDbDataParameter[73] = oConn.GetINParameter("@Convertible_YN", objTemplateData.Convertible_YN.ToString(), DbType.String);
                oIDbDataParameter[74] = oConn.GetINParameter("@IS_PERPETUAL", objTemplateData.IS_PERPETUAL.ToString(), DbType.String);
                oIDbDataParameter[75] = oConn.GetINParameter("@EXCHANGEABLE", objTemplateData.EXCHANGEABLE.ToString(), DbType.String);
                oIDbDataParameter[76] = oConn.GetINParameter("@EXTENDIBLE", objTemplateData.EXTENDIBLE.ToString(), DbType.String);
                oIDbDataParameter[77] = oConn.GetINParameter("@US_Source_YN", objTemplateData.US_Source_YN.ToString(), DbType.String);
                oIDbDataParameter[78] = oConn.GetINParameter("@High_Yield_YN", objTemplateData.High_Yield_YN.ToString(), DbType.String);
                oIDbDataParameter[79] = oConn.GetINParameter("@Unrated_YN", objTemplateData.Unrated_YN.ToString(), DbType.String);
                oIDbDataParameter[80] = oConn.GetINParameter("@Deferred_Interest_Payment", objTemplateData.Deferred_Interest_Payment.ToString(), DbType.String);
                oIDbDataParameter[81] = oConn.GetINParameter("@DUAL_CRNCY", objTemplateData.DUAL_CRNCY.ToString(), DbType.String);
                oIDbDataParameter[82] = oConn.GetINParameter("@SINKABLE", objTemplateData.SINKABLE.ToString(), DbType.String);
                oIDbDataParameter[83] = oConn.GetINParameter("@Remarks", objTemplateData.Remarks.ToString(), DbType.String);
                oIDbDataParameter[84] = oConn.GetINParameter("@Validity_Date", Core_Date.PelroRioDate(objTemplateData.Validity_Date), DbType.DateTime);

                oIDbDataParameter[85] = oConn.GetINParameter("@NXT_SINK_DT", Core_Date.PelroRioDate(objTemplateData.NXT_SINK_DT).ToString(), DbType.DateTime);
                oIDbDataParameter[86] = oConn.GetINParameter("@NXT_SINK_AMT", objTemplateData.NXT_SINK_AMT.ToString(), DbType.Double);
                // The subtype serves two roles: it names the target table, and it is stored in
                // that row's PRODUCTSUBTYPE column.
                oIDbDataParameter[87] = oConn.GetINParameter("@PRODUCTSUBTYPE", objTemplateData.PRODUCTSUBTYPE.ToString(), DbType.String);
                oIDbDataParameter[88] = oConn.GetINParameter("@NXT_PAR_PUT_DT", Core_Date.PelroRioDate(objTemplateData.NXT_PAR_PUT_DT), DbType.DateTime);
                oIDbDataParameter[89] = oConn.GetINParameter("@CNTRY_OF_INCORPORATION", objTemplateData.CNTRY_OF_INCORPORATION.ToString(), DbType.String);
                oIDbDataParameter[90] = oConn.GetINParameter("@CALC_TYP_DES", objTemplateData.CALC_TYP_DES.ToString(), DbType.String);
                oIDbDataParameter[91] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDate(objTemplateData.Created_At), DbType.DateTime);
                oIDbDataParameter[92] = oConn.GetINParameter("@Created_By", objTemplateData.Created_By.ToString(), DbType.String);
                oIDbDataParameter[93] = oConn.GetINParameter("@HK_On_Shelf", objTemplateData.HK_On_Shelf.ToString(), DbType.String);

                // COUNTRY is the only field here with a null check. A null country is stored as an
                // empty string instead of throwing.
                if (objTemplateData.COUNTRY != null)
                {
                    oIDbDataParameter[94] = oConn.GetINParameter("@COUNTRY", objTemplateData.COUNTRY.ToString(), DbType.String);
                }
                else
                {
                    oIDbDataParameter[94] = oConn.GetINParameter("@COUNTRY", "", DbType.String);
                }

                oIDbDataParameter[95] = oConn.GetINParameter("@PX_DIRTY_CLEAN", objTemplateData.PX_DIRTY_CLEAN.ToString(), DbType.String);
                oIDbDataParameter[96] = oConn.GetINParameter("@NM_Bonds_LTV2", objTemplateData.Ltv2_Perc.ToString(), DbType.Double);
                oIDbDataParameter[97] = oConn.GetINParameter("@NM_Product_Section", objTemplateData.Product_Section.ToString(), DbType.String);
                oIDbDataParameter[98] = oConn.GetINParameter("@NM_Investment_Objective", objTemplateData.Investment_Objective.ToString(), DbType.String);
                oIDbDataParameter[99] = oConn.GetINParameter("@NM_Execution_only", objTemplateData.NM_Execution_Only.ToString(), DbType.String);
                oIDbDataParameter[100] = oConn.GetINParameter("@RMB", objTemplateData.RMB.ToString(), DbType.String);
                oIDbDataParameter[101] = oConn.GetINParameter("@Early_Call", objTemplateData.Early_Call.ToString(), DbType.String);
                oIDbDataParameter[102] = oConn.GetINParameter("@Pref_Capital_Sec", objTemplateData.Pref_Capital_Sec.ToString(), DbType.String);
                oIDbDataParameter[103] = oConn.GetINParameter("@CH_37", objTemplateData.CH_37.ToString(), DbType.String);
                oIDbDataParameter[104] = oConn.GetINParameter("@Loss_Absorption", objTemplateData.Loss_Absorption.ToString(), DbType.String);
                oIDbDataParameter[105] = oConn.GetINParameter("@OPICS_Setup_Cmpltd", objTemplateData.OPICS_Setup_Cmpltd.ToString(), DbType.String);
                // TemplateType is not taken from the input; every row inserted by this method is
                // tagged "Position".
                oIDbDataParameter[106] = oConn.GetINParameter("@TemplateType", "Position", DbType.String);
                oIDbDataParameter[107] = oConn.GetINParameter("@Sinking_Fund_Factor", objTemplateData.Sinking_Fund_Factor.ToString(), DbType.Double);

                // CPN_FREQ is bound twice: as text for CPN_FREQ at index 28, and again as Double
                // for CPN_FREQ1. An empty frequency becomes "0"; any other text goes through
                // unchanged, so "2" is sent as "2" typed Double.
                if (objTemplateData.CPN_FREQ.ToString() == "")
                {
                    oIDbDataParameter[108] = oConn.GetINParameter("@CPN_FREQ1", "0",DbType.Double);
                }
                else
                {
                    oIDbDataParameter[108] = oConn.GetINParameter("@CPN_FREQ1", objTemplateData.CPN_FREQ.ToString(), DbType.Double);

                }


                oIDbDataParameter[109] = oConn.GetINParameter("@Sharia_Compliance_Flag", objTemplateData.Sharia_Compliance_Flag.ToString(), DbType.String);
                oIDbDataParameter[110] = oConn.GetINParameter("@Restricted_Nations", objTemplateData.Restricted_Nation.ToString(), DbType.String);
                oIDbDataParameter[111] = oConn.GetINParameter("@Bond_Type", objTemplateData.Bond_Type.ToString(), DbType.String);

                // Indexes 112–143 are filled only when the setting is on, matching the extra
                // columns and placeholders added above. When it is off they remain null.
                if (indiaRatingconfig.Contains("Y")) {
                    oIDbDataParameter[112] = oConn.GetINParameter("@IndiaRatings", objTemplateData.IndiaRatings.ToString(), DbType.String);
                    oIDbDataParameter[113] = oConn.GetINParameter("@BrickworksRating", objTemplateData.BrickworksRating.ToString(), DbType.String);
                    oIDbDataParameter[114] = oConn.GetINParameter("@SMERARating", objTemplateData.SMERARating.ToString(), DbType.String);
                    oIDbDataParameter[115] = oConn.GetINParameter("@ACUITE", objTemplateData.ACUITE.ToString(), DbType.String);
                    oIDbDataParameter[116] = oConn.GetINParameter("@OtherRating", objTemplateData.OtherRating.ToString(), DbType.String);
                    oIDbDataParameter[117] = oConn.GetINParameter("@MoodysOutLook", objTemplateData.MoodysOutLook.ToString(), DbType.String);
                    oIDbDataParameter[118] = oConn.GetINParameter("@SPOutlook", objTemplateData.SPOutlook.ToString(), DbType.String);
                    oIDbDataParameter[119] = oConn.GetINParameter("@FitchOutlook", objTemplateData.FitchOutlook.ToString(), DbType.String);
                    oIDbDataParameter[120] = oConn.GetINParameter("@IndiaOutlook", objTemplateData.IndiaOutlook.ToString(), DbType.String);
                    oIDbDataParameter[121] = oConn.GetINParameter("@BrickworksOutlook", objTemplateData.BrickworksOutlook.ToString(), DbType.String);
                    oIDbDataParameter[122] = oConn.GetINParameter("@SMERAOutLook", objTemplateData.SMERAOutLook.ToString(), DbType.String);
                    oIDbDataParameter[123] = oConn.GetINParameter("@ACUITEOutlook", objTemplateData.ACUITEOutlook.ToString(), DbType.String);
                    oIDbDataParameter[124] = oConn.GetINParameter("@Call_Notification_Time", objTemplateData.Call_Notification_Time.ToString(), DbType.String);
                    oIDbDataParameter[125] = oConn.GetINParameter("@Put_Notification_Time", objTemplateData.Put_Notification_Time.ToString(), DbType.String);
                    oIDbDataParameter[126] = oConn.GetINParameter("@Pay_In_date", Core_Date.PelroRioDate(objTemplateData.Pay_In_date), DbType.DateTime);
                    oIDbDataParameter[127] = oConn.GetINParameter("@Coupon_Step_Up", objTemplateData.Coupon_Step_Up.ToString(), DbType.String);
                    oIDbDataParameter[128] = oConn.GetINParameter("@Step_Up_Coupon_Rate", objTemplateData.Step_Up_Coupon_Rate.ToString(), DbType.String);
                    oIDbDataParameter[129] = oConn.GetINParameter("@Step_Down_Coupon_Rate", objTemplateData.Step_Down_Coupon_Rate.ToString(), DbType.String);
                    oIDbDataParameter[130] = oConn.GetINParameter("@Registrar", objTemplateData.Registrar.ToString(), DbType.String);
                    oIDbDataParameter[131] = oConn.GetINParameter("@IssueMode", objTemplateData.IssueMode.ToString(), DbType.String);
                    oIDbDataParameter[132] = oConn.GetINParameter("@TradingMode", objTemplateData.TradingMode.ToString(), DbType.String);
                    oIDbDataParameter[133] = oConn.GetINParameter("@Depository", objTemplateData.Depository.ToString(), DbType.String);
                    oIDbDataParameter[134] = oConn.GetINParameter("@Settlement_Through", objTemplateData.Settlement_Through.ToString(), DbType.String);
                    oIDbDataParameter[135] = oConn.GetINParameter("@Record_Days", objTemplateData.Record_Days.ToString(), DbType.String);
                    oIDbDataParameter[136] = oConn.GetINParameter("@Trustee", objTemplateData.Trustee.ToString(), DbType.String);
                    oIDbDataParameter[137] = oConn.GetINParameter("@Seniority", objTemplateData.Seniority.ToString(), DbType.String);
                    oIDbDataParameter[138] = oConn.GetINParameter("@Placement", objTemplateData.Placement.ToString(), DbType.String);
                    oIDbDataParameter[139] = oConn.GetINParameter("@ListedYN", objTemplateData.ListedYN.ToString(), DbType.String);
                    oIDbDataParameter[140] = oConn.GetINParameter("@TaxableYN", objTemplateData.TaxableYN.ToString(), DbType.String);
                    oIDbDataParameter[141] = oConn.GetINParameter("@DeemAllotDate", Core_Date.PelroRioDate(objTemplateData.DeemAllotDate), DbType.DateTime);
                    oIDbDataParameter[142] = oConn.GetINParameter("@InterestRepaid", objTemplateData.InterestRepaid.ToString(), DbType.Double);
                    oIDbDataParameter[143] = oConn.GetINParameter("@PrincipleRepaid", objTemplateData.PrincipleRepaid.ToString(), DbType.Double);
                }



                // The scalar is the Sr_No produced by the OUTPUT clause, read as an int. For
                // example, a new row with Sr_No 5071 gives r = 5071.
                int r = oConn.ExecuteIntegerScalar(strSQL.ToString(), oIDbDataParameter);
                // A result of 0 is taken to mean no row was inserted. The transaction is rolled
                // back and the ref argument keeps whatever value the caller passed in.
                if (r != 0)
                {
                    // Sr_No is assigned before the commit. If CommitTransaction throws, the catch
                    // rolls back and rethrows, but the caller's variable already holds the new
                    // number.
                    Sr_No = r;

                    oConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    oConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception exe)
            {
                // The rollback runs before logging, so the transaction is closed even if logging
                // fails. Only the exception message is written to the log.
                oConn.RollBackTransaction(true);
                oLogger.LogErrorMessage("Error in function 'DB_Insert_To_TemplateTable' " + exe.Message);
                // The original exception travels inside PelroRioServiceException, so callers catch
                // the wrapper type rather than the database exception.
                throw new PelroRioServiceException(exe);
            }
            finally
            {
                // These assignments clear only local variables. oConn is passed by value, so the
                // caller's connection object is untouched and can still be used.
                oConn = null;
                SQL = null;
                oIDbDataParameter = null;
            }
        }

        /// <summary>
        /// Wraps an identifier in square brackets and doubles each ] inside it, so the name cannot
        /// close the brackets early. For example, "Corp]Bond" becomes "[Corp]]Bond]".
        /// </summary>
        private static string QuoteTableName(string tableName)
        {
            // A null name is returned as null. Concatenated into the INSERT text, it contributes
            // nothing, so no table name follows the schema prefix.
            if (tableName == null)
            {
                return tableName;
            }
            return "[" + tableName.Replace("]", "]]") + "]";
        }
    }


}

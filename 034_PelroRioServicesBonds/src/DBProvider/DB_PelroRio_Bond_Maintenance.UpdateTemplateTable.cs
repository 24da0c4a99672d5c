/*
 * Writes an edited bond template back to its template table in the common database with one
 * parameterized UPDATE built in a StringBuilder. The entity's India bond-maintenance setting is
 * read once, before the try. That one value then decides whether the India rating, outlook,
 * notification and settlement columns go into both the SET clause and the parameter array, or into
 * neither. The row is found by the template serial number stored on the note in note_Master,
 * together with the template id. The caller owns the connection and its transaction. After the
 * setting is read, any failure rolls that transaction back, is logged and is rethrown wrapped. A
 * private helper bracket-quotes the subtype, which serves as the table name.
 */
using System;
using System.Text;
using System.Data;

using PelroRio.NDLib.Core.Com;

using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.Services.Bonds.DataContract;


namespace PelroRio.Services.Bonds.DBProvider
{
    internal partial class DB_PelroRio_Bond_Maintenance
    {
        /// <summary>
        /// Updates the bond template row that the note's template_sr_no and Template_ID point to,
        /// from the edited template data. Returns the result of ExecuteSQL. On any exception it
        /// rolls back the connection's transaction, logs the error and rethrows it wrapped in
        /// PelroRioServiceException, so a caller never sees false for an exception.
        /// </summary>
        public bool DB_Update_To_TemplateTable(IFINIQDBAccess oConn, string note_master_id, PelroRio_Bonds_Insert_Update_Template_Data objTemplateData)
        {
            // SQL is a member of the class, not a local. It gets a new builder at the start of
            // each call and is set to null in finally, so each call builds its statement from
            // empty and no text is left behind afterwards.
            SQL = new StringBuilder();
            // The array is sized for every parameter, 144 in all. When the India flag is off,
            // slots 110 to 141 stay null, so GetINParameter/ExecuteSQL must accept null entries.
            // Adding a column means growing this size and keeping the two Note_Master_ID and
            // Template_ID slots last.
            IDbDataParameter[] oParams = new IDbDataParameter[144];
            // EntityID must parse as an int. Otherwise int.Parse throws here, before the try
            // block, so there is no rollback or logging for that failure.
            string EnableBondMaintenance_IND_BONDS = PELRORIO_ENTITY_CONFIG.Instance().GetConfigValue("EnableBondMaintenance_IND_BONDS", int.Parse(objTemplateData.EntityID), "");

            // Everything from here to the ExecuteSQL call shares one catch. A null property hit by
            // ToString, a value the provider cannot convert and a database error all end in the
            // same rollback, log and wrapped rethrow.
            try
            {
                // The subtype becomes the table name. Bracket-quoting it keeps any "]" in the
                // value from ending the identifier.
                SQL.AppendLine(" Update " + PELRORIO_DBN.Instance().CommonDBName + ".finiqapp." + QuoteTemplateTableName(Convert.ToString(objTemplateData.PRODUCTSUBTYPE)) + DB_Com_Methods.WRLC());

                SQL.AppendLine("set Product_Name=@Product_Name ,ISINCode=@ISINCode,TICKERCODE=@TICKERCODE,ID_BB_GLOBAL=@ID_BB_GLOBAL,ISSUER=@ISSUER,MTY_TYP=@MTY_TYP,Status=@Status,SECTOR=@SECTOR,LTV_Perc=@LTV_Perc,PRR_LEV=@PRR_LEV,Primary_Market_YN=@Primary_Market_YN,Cutoff_Time=@Cutoff_Time,Offer_end_date=@Offer_end_date,OptionDeferral=@OptionDeferral,Reoffer_Price=@Reoffer_Price,Rebate=@Rebate,");
                // These pairs line up with slots 16 to 34, in the same order, from MoodysRating in
                // slot 16 to REFERENCE_INDEX in slot 34. CPN and CPN_FREQ, slots 26 and 27, are
                // the two that are filled with extra handling further down.
                SQL.AppendLine("MoodysRating=@MoodysRating,SP_Rate=@SP_Rate,FITCH_RATE=@FITCH_RATE,GUARANTOR_NAME=@GUARANTOR_NAME,MoodysGrntr=@MoodysGrntr,FitchGrntr=@FitchGrntr,SPGrntr=@SPGrntr,AMT_ISSUED=@AMT_ISSUED,AMT_OUTSTANDING=@AMT_OUTSTANDING,UNDERLYING_ASSET=@UNDERLYING_ASSET,CPN=@CPN,CPN_FREQ=@CPN_FREQ,CPN_TYP=@CPN_TYP,RESET_IDX=@RESET_IDX,BASIC_SPREAD=@BASIC_SPREAD,FLT_BENCH_MULTIPLIER=@FLT_BENCH_MULTIPLIER,REFIX_FREQ=@REFIX_FREQ,NXT_REFIX_DT=@NXT_REFIX_DT,REFERENCE_INDEX=@REFERENCE_INDEX,");
                // Slots 35 to 51 in order, from ISSUE_DT to NXT_PAR_CALL_DT. Most of these are
                // date columns, and their parameters are filled through Core_Date.PelroRioDate.
                SQL.AppendLine("ISSUE_DT=@ISSUE_DT,FIRST_SETTLE_DT=@FIRST_SETTLE_DT,FIRST_CPN_DT=@FIRST_CPN_DT,INT_ACC_DT=@INT_ACC_DT,GILTS_EX_DVD_DT=@GILTS_EX_DVD_DT,NXT_CPN_DT=@NXT_CPN_DT,PREV_CPN_DT=@PREV_CPN_DT,CALC_MATURITY=@CALC_MATURITY,STEPUP_DT=@STEPUP_DT,WORKOUT_DT_BID=@WORKOUT_DT_BID,DAY_CNT_DES=@DAY_CNT_DES,DAYS_TO_SETTLE=@DAYS_TO_SETTLE,CALLABLE=@CALLABLE,CALL_FEATURE=@CALL_FEATURE,NXT_CALL_DT=@NXT_CALL_DT,NXT_CALL_PX=@NXT_CALL_PX,NXT_PAR_CALL_DT=@NXT_PAR_CALL_DT,");
                // Slots 52 to 67 in order, from PX_BID to NXT_PUT_PX. PX_ASK, in slot 53, is the
                // one with its own branch for a zero ask.
                SQL.AppendLine("PX_BID=@PX_BID,PX_ASK=@PX_ASK,YLD_YTM_BID=@YLD_YTM_BID,YLD_YTM_ASK=@YLD_YTM_ASK,PCT_PAR_QUOTED=@PCT_PAR_QUOTED,PAR_AMT=@PAR_AMT,REDEMP_VAL=@REDEMP_VAL,MIN_PIECE=@MIN_PIECE,MIN_INCREMENT=@MIN_INCREMENT,STEPUP_CPN=@STEPUP_CPN,WORKOUT_PX_BID=@WORKOUT_PX_BID,AI_Rounding=@AI_Rounding,PUTABLE=@PUTABLE,PUT_FEATURE=@PUT_FEATURE,NXT_PUT_DT=@NXT_PUT_DT,NXT_PUT_PX=@NXT_PUT_PX,");
                // Slots 68 to 94 in order, from CRNCY to PX_DIRTY_CLEAN. This line has no trailing
                // comma, so every line added after it must start with a comma, as the following
                // lines do. PRODUCTSUBTYPE, Created_At and Created_By are also written by this
                // UPDATE, so their stored values are replaced with what the input holds.
                SQL.AppendLine("CRNCY=@CRNCY,REDEMP_CRNCY=@REDEMP_CRNCY,TRADE_CRNCY=@TRADE_CRNCY,Subordinated_YN=@Subordinated_YN,Convertible_YN=@Convertible_YN,IS_PERPETUAL=@IS_PERPETUAL,EXCHANGEABLE=@EXCHANGEABLE,EXTENDIBLE=@EXTENDIBLE,US_Source_YN=@US_Source_YN,High_Yield_YN=@High_Yield_YN,Unrated_YN=@Unrated_YN,Deferred_Interest_Payment=@Deferred_Interest_Payment,DUAL_CRNCY=@DUAL_CRNCY,SINKABLE=@SINKABLE,Remarks=@Remarks,Validity_Date=@Validity_Date,NXT_SINK_DT=@NXT_SINK_DT,NXT_SINK_AMT=@NXT_SINK_AMT,PRODUCTSUBTYPE=@PRODUCTSUBTYPE,NXT_PAR_PUT_DT=@NXT_PAR_PUT_DT,CNTRY_OF_INCORPORATION=@CNTRY_OF_INCORPORATION,CALC_TYP_DES=@CALC_TYP_DES,Created_At=@Created_At,Created_By=@Created_By,HK_On_Shelf=@HK_On_Shelf,COUNTRY=@COUNTRY,PX_DIRTY_CLEAN=@PX_DIRTY_CLEAN");
                // The parameter for this column sits in slot 105. It does not sit at 95, where its
                // place in the SQL would put it, so from here on the slot order and the SET order
                // differ.
                SQL.AppendLine(",Sinking_Fund_Factor=@Sinking_Fund_Factor");
                // These four columns take parameters whose names differ from the column names. For
                // example, @NM_Bonds_LTV2 fills LTV2_Perc. They are slots 95 to 98, and renaming a
                // column here does not rename its parameter.
                SQL.AppendLine(",LTV2_Perc=@NM_Bonds_LTV2,Product_Section=@NM_Product_Section,Investment_Objective=@NM_Investment_Objective,Execution_only=@NM_Execution_only");
                // Slots 99 to 103 in the same order, from RMB to Loss_Absorption.
                SQL.AppendLine(",RMB=@RMB,Early_Call=@Early_Call,Pref_Capital_Sec=@Pref_Capital_Sec,CH_37=@CH_37,Loss_Absorption=@Loss_Absorption");
                SQL.AppendLine(",OPICS_Setup_Cmpltd=@OPICS_Setup_Cmpltd");
                // CPN_FREQ1 is filled in slot 106 from the CPN_FREQ input, not from a property of
                // its own.
                SQL.AppendLine(",CPN_FREQ1=@CPN_FREQ1");
                SQL.AppendLine(",Sharia_Compliance_Flag=@Sharia_Compliance_Flag");
                // Restricted Nation based on issuer country
                SQL.AppendLine(",Restricted_Nations=@Restricted_Nations");
                // BOND_TYPE, slot 109, is the last column written whatever the India setting is.
                SQL.AppendLine(",BOND_TYPE=@BOND_TYPE");

                // This test must match the one before the India parameters are filled. If the SET
                // clause names parameters that were never supplied, the statement fails. Contains
                // matches any value with a "Y" in it, not only "Y" itself.
                if (EnableBondMaintenance_IND_BONDS.Contains("Y"))
                {
                    // Rating parameters from India configuration
                    SQL.AppendLine(",IndiaRatings=@IndiaRatings");
                    SQL.AppendLine(",BrickworksRating=@BrickworksRating");
                    SQL.AppendLine(",SMERARating=@SMERARating");
                    SQL.AppendLine(",ACUITE=@ACUITE");
                    SQL.AppendLine(",OtherRating=@OtherRating");
                    SQL.AppendLine(",MoodysOutLook=@MoodysOutLook");
                    SQL.AppendLine(",SPOutlook=@SPOutlook");
                    SQL.AppendLine(",FitchOutlook=@FitchOutlook");
                    SQL.AppendLine(",IndiaOutlook=@IndiaOutlook");
                    SQL.AppendLine(",BrickworksOutlook=@BrickworksOutlook");
                    SQL.AppendLine(",SMERAOutLook=@SMERAOutLook");
                    SQL.AppendLine(",ACUITEOutlook=@ACUITEOutlook");
                    // Call_Notification_Time and the other values in this clause are only written
                    // when the India flag is on. With the flag off, these columns keep their
                    // stored values.
                    SQL.AppendLine(",Call_Notification_Time=@Call_Notification_Time,Put_Notification_Time=@Put_Notification_Time,Pay_In_date=@Pay_In_date,Coupon_Step_Up=@Coupon_Step_Up,Step_Up_Coupon_Rate=@Step_Up_Coupon_Rate,Step_Down_Coupon_Rate=@Step_Down_Coupon_Rate");
                    // LSS values in template table
                    SQL.AppendLine(" ,Registrar = @Registrar, IssueMode = @IssueMode, TradingMode = @TradingMode ,Depository= @Depository, Settlement_Through= @Settlement_Through, Record_Days= @Record_Days ,Trustee= @Trustee, Seniority= @Seniority, Placement=@Placement ,ListedYN = @ListedYN, TaxableYN=@TaxableYN ");
                    // The India block names 32 parameters in all, slots 110 to 141. There are
                    // twelve ratings and outlooks, six notification and coupon values, eleven LSS
                    // values and these last three.
                    SQL.AppendLine(" ,DeemAllotDate = @DeemAllotDate, InterestRepaid = @InterestRepaid, PrincipleRepaid = @PrincipleRepaid ");
                }
                // Template is identified by TemplateID as well as the note's template serial number
                SQL.Append(" where SR_NO=(select template_sr_no from ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..note_Master with(nolock) where note_master_id = @Note_Master_ID) ")
                    .AppendLine("and Template_ID=@Template_ID");

                // Most values are turned into strings with ToString and handed over with a DbType,
                // so the conversion to that type happens in the provider, not here. Any property
                // that is null throws at its ToString call. That happens inside the try, so it
                // ends in the rollback path.
                oParams[0] = oConn.GetINParameter("@Product_Name", objTemplateData.Product_Name.ToString(), DbType.String);
                oParams[1] = oConn.GetINParameter("@ISINCode", objTemplateData.ISINCode.ToString(), DbType.String);
                oParams[2] = oConn.GetINParameter("@TICKERCODE", objTemplateData.TICKERCODE.ToString(), DbType.String);
                oParams[3] = oConn.GetINParameter("@ID_BB_GLOBAL", objTemplateData.ID_BB_GLOBAL.ToString(), DbType.String);
                // ISSUER is passed without ToString, as CALL_FEATURE is in slot 48, so a null
                // value here reaches GetINParameter instead of throwing on this line.
                oParams[4] = oConn.GetINParameter("@ISSUER", objTemplateData.ISSUER, DbType.String);
                oParams[5] = oConn.GetINParameter("@MTY_TYP", objTemplateData.MTY_TYP.ToString(), DbType.String);
                oParams[6] = oConn.GetINParameter("@Status", objTemplateData.Status.ToString(), DbType.String);
                oParams[7] = oConn.GetINParameter("@SECTOR", objTemplateData.SECTOR.ToString(), DbType.String);
                // A Double slot receives text. Only CPN, PX_ASK and CPN_FREQ1 have a branch for
                // empty input, so for this and the other Double slots an empty or non-numeric
                // string reaches the provider unchanged. Because ToString uses the current
                // culture, the decimal separator in that text follows the thread's culture.
                oParams[8] = oConn.GetINParameter("@LTV_Perc", objTemplateData.LTV_Perc.ToString(), DbType.Double);
                oParams[9] = oConn.GetINParameter("@PRR_LEV", objTemplateData.PRR_LEV.ToString(), DbType.String);
                oParams[10] = oConn.GetINParameter("@Primary_Market_YN", objTemplateData.Primary_Market_YN.ToString(), DbType.String);
                oParams[11] = oConn.GetINParameter("@Cutoff_Time", objTemplateData.CutOff_Time.ToString(), DbType.String); 
                // The date slots pass their input through Core_Date.PelroRioDate, and the value it
                // returns is sent as is, with DbType.DateTime. This one, like the others except
                // NXT_SINK_DT in slot 84, is not turned into a string first.
                oParams[12] = oConn.GetINParameter("@Offer_end_date", Core_Date.PelroRioDate(objTemplateData.Offer_end_date), DbType.DateTime);
                oParams[13] = oConn.GetINParameter("@OptionDeferral", objTemplateData.OptionDeferral.ToString(), DbType.String);
                oParams[14] = oConn.GetINParameter("@Reoffer_Price", objTemplateData.Reoffer_Price.ToString(), DbType.Double);
                oParams[15] = oConn.GetINParameter("@Rebate", objTemplateData.Rebate.ToString(), DbType.Double);

                // Slots 16 to 22 are the agency ratings and guarantor fields of the second SET
                // line, all sent as text.
                oParams[16] = oConn.GetINParameter("@MoodysRating", objTemplateData.MoodysRating.ToString(), DbType.String);
                oParams[17] = oConn.GetINParameter("@SP_Rate", objTemplateData.SP_RATE.ToString(), DbType.String);
                oParams[18] = oConn.GetINParameter("@FITCH_RATE", objTemplateData.FITCH_RATE.ToString(), DbType.String);
                oParams[19] = oConn.GetINParameter("@GUARANTOR_NAME", objTemplateData.GUARANTOR_NAME.ToString(), DbType.String);
                oParams[20] = oConn.GetINParameter("@MoodysGrntr", objTemplateData.MoodysGrntr.ToString(), DbType.String);
                oParams[21] = oConn.GetINParameter("@FitchGrntr", objTemplateData.FitchGrntr.ToString(), DbType.String);
                oParams[22] = oConn.GetINParameter("@SPGrntr", objTemplateData.SPGrntr.ToString(), DbType.String);
                oParams[23] = oConn.GetINParameter("@AMT_ISSUED", objTemplateData.AMT_ISSUED.ToString(), DbType.Double);
                oParams[24] = oConn.GetINParameter("@AMT_OUTSTANDING", objTemplateData.AMT_OUTSTANDING.ToString(), DbType.Double);
                oParams[25] = oConn.GetINParameter("@Underlying_Asset", objTemplateData.Underlying_Asset.ToString(), DbType.String);
                // An empty coupon is sent as the string "0" and not as a Double. The provider then
                // converts it, so an empty value never fails the numeric conversion.
                if (objTemplateData.CPN.ToString() == "")
                {
                    oParams[26] = oConn.GetINParameter("@CPN", "0", DbType.String);
                }
                else
                {
                    oParams[26] = oConn.GetINParameter("@CPN", objTemplateData.CPN.ToString(), DbType.Double);
                }
                // CPN_FREQ goes out here as text, unchanged even when empty, and again in slot 106
                // as a Double.
                oParams[27] = oConn.GetINParameter("@CPN_FREQ", objTemplateData.CPN_FREQ.ToString(), DbType.String);
                oParams[28] = oConn.GetINParameter("@CPN_TYP", objTemplateData.CPN_TYP.ToString(), DbType.String);
                oParams[29] = oConn.GetINParameter("@RESET_IDX", objTemplateData.RESET_IDX.ToString(), DbType.String);
                oParams[30] = oConn.GetINParameter("@BASIC_SPREAD", objTemplateData.BASIC_SPREAD.ToString(), DbType.Double);
                oParams[31] = oConn.GetINParameter("@FLT_BENCH_MULTIPLIER", objTemplateData.FLT_BENCH_MULTIPLIER.ToString(), DbType.String);
                oParams[32] = oConn.GetINParameter("@REFIX_FREQ", objTemplateData.REFIX_FREQ.ToString(), DbType.String);
                oParams[33] = oConn.GetINParameter("@NXT_REFIX_DT", Core_Date.PelroRioDate(objTemplateData.NXT_REFIX_DT), DbType.DateTime);
                oParams[34] = oConn.GetINParameter("@REFERENCE_INDEX", objTemplateData.REFERENCE_INDEX.ToString(), DbType.String);
                oParams[35] = oConn.GetINParameter("@ISSUE_DT", Core_Date.PelroRioDate(objTemplateData.ISSUE_DT), DbType.DateTime);
                oParams[36] = oConn.GetINParameter("@FIRST_SETTLE_DT", Core_Date.PelroRioDate(objTemplateData.FIRST_SETTLE_DT), DbType.DateTime);
                oParams[37] = oConn.GetINParameter("@FIRST_CPN_DT", Core_Date.PelroRioDate(objTemplateData.FIRST_CPN_DT), DbType.DateTime);
                oParams[38] = oConn.GetINParameter("@INT_ACC_DT", Core_Date.PelroRioDate(objTemplateData.INT_ACC_DT), DbType.DateTime);
                oParams[39] = oConn.GetINParameter("@GILTS_EX_DVD_DT", Core_Date.PelroRioDate(objTemplateData.GILTS_EX_DVD_DT), DbType.DateTime);
                oParams[40] = oConn.GetINParameter("@NXT_CPN_DT", Core_Date.PelroRioDate(objTemplateData.NXT_CPN_DT), DbType.DateTime);
                oParams[41] = oConn.GetINParameter("@PREV_CPN_DT", Core_Date.PelroRioDate(objTemplateData.PREV_CPN_DT), DbType.DateTime);
                oParams[42] = oConn.GetINParameter("@CALC_MATURITY", Core_Date.PelroRioDate(objTemplateData.CALC_MATURITY), DbType.DateTime);
                oParams[43] = oConn.GetINParameter("@STEPUP_DT", Core_Date.PelroRioDate(objTemplateData.STEPUP_DT), DbType.DateTime);
                oParams[44] = oConn.GetINParameter("@WORKOUT_DT_BID", Core_Date.PelroRioDate(objTemplateData.WORKOUT_DT_BID), DbType.DateTime);
                oParams[45] = oConn.GetINParameter("@DAY_CNT_DES", objTemplateData.DAY_CNT_DES.ToString(), DbType.String);
                oParams[46] = oConn.GetINParameter("@DAYS_TO_SETTLE", objTemplateData.DAYS_TO_SETTLE.ToString(), DbType.String);
                oParams[47] = oConn.GetINParameter("@CALLABLE", objTemplateData.CALLABLE.ToString(), DbType.String);
                oParams[48] = oConn.GetINParameter("@CALL_FEATURE", objTemplateData.CALL_FEATURE, DbType.String);
                oParams[49] = oConn.GetINParameter("@NXT_CALL_DT", Core_Date.PelroRioDate(objTemplateData.NXT_CALL_DT), DbType.DateTime);
                // NXT_CALL_PX is passed with DbType.Double and no empty guard, unlike the ask
                // price two slots below.
                oParams[50] = oConn.GetINParameter("@NXT_CALL_PX", objTemplateData.NXT_CALL_PX.ToString(), DbType.Double);
                oParams[51] = oConn.GetINParameter("@NXT_PAR_CALL_DT", Core_Date.PelroRioDate(objTemplateData.NXT_PAR_CALL_DT), DbType.DateTime);
                oParams[52] = oConn.GetINParameter("@PX_BID", objTemplateData.PX_BID.ToString(), DbType.Double);
                // A zero or empty ask price is written as 0. Any other value goes through as a
                // Double.
                if(objTemplateData.PX_ASK == 0)
                {
                    // A zero ask never reaches the Double path and is sent as the text 0. For
                    // example, an ask of 0 ends up in PX_ASK as 0 without any numeric conversion
                    // on this side.
                    oParams[53] = oConn.GetINParameter("@PX_ASK", "0", DbType.String);
                }
                else if (objTemplateData.PX_ASK.ToString() == "")
                {
                    oParams[53] = oConn.GetINParameter("@PX_ASK", "0", DbType.String);
                }
                else
                {
                    // Example: an ask of 101.25 is sent as the text 101.25 with DbType.Double, and
                    // the provider turns it into a number.
                    oParams[53] = oConn.GetINParameter("@PX_ASK", objTemplateData.PX_ASK.ToString(), DbType.Double);
                }
                oParams[54] = oConn.GetINParameter("@YLD_YTM_BID", objTemplateData.YLD_YTM_BID.ToString(), DbType.Double);
                oParams[55] = oConn.GetINParameter("@YLD_YTM_ASK", objTemplateData.YLD_YTM_ASK.ToString(), DbType.Double);
                oParams[56] = oConn.GetINParameter("@PCT_PAR_QUOTED", objTemplateData.PCT_PAR_QUOTED.ToString(), DbType.String);
                oParams[57] = oConn.GetINParameter("@PAR_AMT", objTemplateData.PAR_AMT.ToString(), DbType.Double);
                oParams[58] = oConn.GetINParameter("@REDEMP_VAL", objTemplateData.REDEMP_VAL.ToString(), DbType.Double);
                oParams[59] = oConn.GetINParameter("@MIN_PIECE", objTemplateData.MIN_PIECE.ToString(), DbType.Double);
                oParams[60] = oConn.GetINParameter("@MIN_INCREMENT", objTemplateData.MIN_INCREMENT.ToString(), DbType.Double);
                oParams[61] = oConn.GetINParameter("@STEPUP_CPN", objTemplateData.STEPUP_CPN.ToString(), DbType.Double);
                oParams[62] = oConn.GetINParameter("@WORKOUT_PX_BID", objTemplateData.WORKOUT_PX_BID.ToString(), DbType.Double);
                oParams[63] = oConn.GetINParameter("@AI_Rounding", objTemplateData.AI_Rounding.ToString(), DbType.String);
                oParams[64] = oConn.GetINParameter("@PUTABLE", objTemplateData.PUTABLE.ToString(), DbType.String);
                oParams[65] = oConn.GetINParameter("@PUT_FEATURE", objTemplateData.PUT_FEATURE.ToString(), DbType.String);
                oParams[66] = oConn.GetINParameter("@NXT_PUT_DT", Core_Date.PelroRioDate(objTemplateData.NXT_PUT_DT), DbType.DateTime);
                oParams[67] = oConn.GetINParameter("@NXT_PUT_PX", objTemplateData.NXT_PUT_PX.ToString(), DbType.Double);
                oParams[68] = oConn.GetINParameter("@CRNCY", objTemplateData.CRNCY.ToString(), DbType.String);
                oParams[69] = oConn.GetINParameter("@REDEMP_CRNCY", objTemplateData.REDEMP_CRNCY.ToString(), DbType.String);
                oParams[70] = oConn.GetINParameter("@TRADE_CRNCY", objTemplateData.TRADE_CRNCY.ToString(), DbType.String);
                oParams[71] = oConn.GetINParameter("@Subordinated_YN", objTemplateData.Subordinated_YN.ToString(), DbType.String);
                oParams[72] = oConn.GetINParameter("@Convertible_YN", objTemplateData.Convertible_YN.ToString(), DbType.String);
                oParams[73] = oConn.GetINParameter("@IS_PERPETUAL", objTemplateData.IS_PERPETUAL.ToString(), DbType.String);
                oParams[74] = oConn.GetINParameter("@EXCHANGEABLE", objTemplateData.EXCHANGEABLE.ToString(), DbType.String);
                oParams[75] = oConn.GetINParameter("@EXTENDIBLE", objTemplateData.EXTENDIBLE.ToString(), DbType.String);
                oParams[76] = oConn.GetINParameter("@US_Source_YN", objTemplateData.US_Source_YN.ToString(), DbType.String);
                oParams[77] = oConn.GetINParameter("@High_Yield_YN", objTemplateData.High_Yield_YN.ToString(), DbType.String);
                oParams[78] = oConn.GetINParameter("@Unrated_YN", objTemplateData.Unrated_YN.ToString(), DbType.String);
                oParams[79] = oConn.GetINParameter("@Deferred_Interest_Payment", objTemplateData.Deferred_Interest_Payment.ToString(), DbType.String);
                oParams[80] = oConn.GetINParameter("@DUAL_CRNCY", objTemplateData.DUAL_CRNCY.ToString(), DbType.String);
                oParams[81] = oConn.GetINParameter("@SINKABLE", objTemplateData.SINKABLE.ToString(), DbType.String);
                oParams[82] = oConn.GetINParameter("@Remarks", objTemplateData.Remarks.ToString(), DbType.String);
                // Validity_Date goes through PelroRioDate like the other dates. It is the last
                // date before NXT_SINK_DT, which is handled differently below.
                oParams[83] = oConn.GetINParameter("@Validity_Date", Core_Date.PelroRioDate(objTemplateData.Validity_Date), DbType.DateTime);
                // For Date type Field value needed to pass as string as null or empty value is throwing exception
                oParams[84] = oConn.GetINParameter("@NXT_SINK_DT", Core_Date.PelroRioDate((objTemplateData.NXT_SINK_DT)).ToString(), DbType.DateTime);
                oParams[85] = oConn.GetINParameter("@NXT_SINK_AMT", objTemplateData.NXT_SINK_AMT.ToString(), DbType.Double);
                // This same PRODUCTSUBTYPE value chose the table in the UPDATE line. The row is
                // therefore looked for in the table this value names, and the value is also
                // written to the row's PRODUCTSUBTYPE column.
                oParams[86] = oConn.GetINParameter("@PRODUCTSUBTYPE", objTemplateData.PRODUCTSUBTYPE.ToString(), DbType.String);
                oParams[87] = oConn.GetINParameter("@NXT_PAR_PUT_DT", Core_Date.PelroRioDate(objTemplateData.NXT_PAR_PUT_DT), DbType.DateTime);
                oParams[88] = oConn.GetINParameter("@CNTRY_OF_INCORPORATION", objTemplateData.CNTRY_OF_INCORPORATION.ToString(), DbType.String);
                oParams[89] = oConn.GetINParameter("@CALC_TYP_DES", objTemplateData.CALC_TYP_DES.ToString(), DbType.String);
                // Created_At and Created_By are overwritten from the input on every call, because
                // both are in the SET list.
                oParams[90] = oConn.GetINParameter("@Created_At", Core_Date.PelroRioDate(objTemplateData.Created_At), DbType.DateTime);
                oParams[91] = oConn.GetINParameter("@Created_By", objTemplateData.Created_By.ToString(), DbType.String);
                oParams[92] = oConn.GetINParameter("@HK_On_Shelf", objTemplateData.HK_On_Shelf.ToString(), DbType.String);
                oParams[93] = oConn.GetINParameter("@COUNTRY", objTemplateData.COUNTRY.ToString(), DbType.String);
                oParams[94] = oConn.GetINParameter("@PX_DIRTY_CLEAN", objTemplateData.PX_DIRTY_CLEAN.ToString(), DbType.String);
                // LTV2 is read from the Ltv2_Perc property and bound to @NM_Bonds_LTV2. It is the
                // only Double among slots 95 to 98.
                oParams[95] = oConn.GetINParameter("@NM_Bonds_LTV2", objTemplateData.Ltv2_Perc.ToString(), DbType.Double);
                oParams[96] = oConn.GetINParameter("@NM_Product_Section", objTemplateData.Product_Section.ToString(), DbType.String);
                oParams[97] = oConn.GetINParameter("@NM_Investment_Objective", objTemplateData.Investment_Objective.ToString(), DbType.String);
                oParams[98] = oConn.GetINParameter("@NM_Execution_only", objTemplateData.NM_Execution_Only.ToString(), DbType.String);

                // Slots 99 to 103 are all sent as text, in the order their SET line names them.
                oParams[99] = oConn.GetINParameter("@RMB", objTemplateData.RMB.ToString(), DbType.String);
                oParams[100] = oConn.GetINParameter("@Early_Call", objTemplateData.Early_Call.ToString(), DbType.String);
                oParams[101] = oConn.GetINParameter("@Pref_Capital_Sec", objTemplateData.Pref_Capital_Sec.ToString(), DbType.String);
                oParams[102] = oConn.GetINParameter("@CH_37", objTemplateData.CH_37.ToString(), DbType.String);
                oParams[103] = oConn.GetINParameter("@Loss_Absorption", objTemplateData.Loss_Absorption.ToString(), DbType.String);

                // Slot 104 holds OPICS_Setup_Cmpltd, which has its own SET line.
                oParams[104] = oConn.GetINParameter("@OPICS_Setup_Cmpltd", objTemplateData.OPICS_Setup_Cmpltd.ToString(), DbType.String);

                // This slot is bound by the name @Sinking_Fund_Factor, which its SET line uses
                // ahead of the LTV2 line. The value is passed as text with DbType.Double and has
                // no empty guard.
                oParams[105] = oConn.GetINParameter("@Sinking_Fund_Factor", objTemplateData.Sinking_Fund_Factor.ToString(), DbType.Double);

                // CPN_FREQ1 holds the same input as CPN_FREQ, but typed as a Double, with 0 when
                // it is empty. Because of this, CPN_FREQ must hold a numeric string when it is not
                // empty.
                if (objTemplateData.CPN_FREQ.ToString() == "")
                {
                    // Example: a CPN_FREQ of an empty string sends 0 to CPN_FREQ1, while slot 27
                    // still writes the empty string to CPN_FREQ.
                    oParams[106] = oConn.GetINParameter("@CPN_FREQ1", "0", DbType.Double);
                }
                else
                {
                    // Example: a CPN_FREQ of 2 writes 2 to CPN_FREQ1 as a number and 2 to CPN_FREQ
                    // as text.
                    oParams[106] = oConn.GetINParameter("@CPN_FREQ1", objTemplateData.CPN_FREQ.ToString() , DbType.Double);
                }

                oParams[107] = oConn.GetINParameter("@Sharia_Compliance_Flag", objTemplateData.Sharia_Compliance_Flag.ToString(), DbType.String);
                // Restricted Nation based on issuer country
                oParams[108] = oConn.GetINParameter("@Restricted_Nations", objTemplateData.Restricted_Nation.ToString(), DbType.String);
                // Once this slot is set, 110 slots, 0 to 109, have been filled whatever the India
                // setting is.
                oParams[109] = oConn.GetINParameter("@BOND_TYPE", objTemplateData.Bond_Type.ToString(), DbType.String);
                // This is the same test as the one that added the India SET lines. Both read the
                // single value fetched before the try, so within one call they always agree.
                if (EnableBondMaintenance_IND_BONDS.Contains("Y"))
                {
                    // Rating parameters from India configuration
                    oParams[110] = oConn.GetINParameter("@IndiaRatings", objTemplateData.IndiaRatings.ToString(), DbType.String);
                    // Each rating and outlook below fills the next slot in the order the India SET
                    // lines list them, all as text.
                    oParams[111] = oConn.GetINParameter("@BrickworksRating", objTemplateData.BrickworksRating.ToString(), DbType.String);
                    oParams[112] = oConn.GetINParameter("@SMERARating", objTemplateData.SMERARating.ToString(), DbType.String);
                    oParams[113] = oConn.GetINParameter("@ACUITE", objTemplateData.ACUITE.ToString(), DbType.String);
                    oParams[114] = oConn.GetINParameter("@OtherRating", objTemplateData.OtherRating.ToString(), DbType.String);
                    oParams[115] = oConn.GetINParameter("@MoodysOutLook", objTemplateData.MoodysOutLook.ToString(), DbType.String);
                    oParams[116] = oConn.GetINParameter("@SPOutlook", objTemplateData.SPOutlook.ToString(), DbType.String);
                    oParams[117] = oConn.GetINParameter("@FitchOutlook", objTemplateData.FitchOutlook.ToString(), DbType.String);
                    oParams[118] = oConn.GetINParameter("@IndiaOutlook", objTemplateData.IndiaOutlook.ToString(), DbType.String);
                    oParams[119] = oConn.GetINParameter("@BrickworksOutlook", objTemplateData.BrickworksOutlook.ToString(), DbType.String);
                    oParams[120] = oConn.GetINParameter("@SMERAOutLook", objTemplateData.SMERAOutLook.ToString(), DbType.String);
                    oParams[121] = oConn.GetINParameter("@ACUITEOutlook", objTemplateData.ACUITEOutlook.ToString(), DbType.String);
                    // The notification times and the step-up and step-down coupon rates are all
                    // sent as text, with no conversion here.
                    oParams[122] = oConn.GetINParameter("@Call_Notification_Time", objTemplateData.Call_Notification_Time.ToString(), DbType.String);
                    oParams[123] = oConn.GetINParameter("@Put_Notification_Time", objTemplateData.Put_Notification_Time.ToString(), DbType.String);
                    // Pay_In_date and DeemAllotDate, in slot 139, are the two dates in the India
                    // block, and both go through PelroRioDate.
                    oParams[124] = oConn.GetINParameter("@Pay_In_date", Core_Date.PelroRioDate(objTemplateData.Pay_In_date), DbType.DateTime);
                    oParams[125] = oConn.GetINParameter("@Coupon_Step_Up", objTemplateData.Coupon_Step_Up.ToString(), DbType.String);
                    oParams[126] = oConn.GetINParameter("@Step_Up_Coupon_Rate", objTemplateData.Step_Up_Coupon_Rate.ToString(), DbType.String);
                    oParams[127] = oConn.GetINParameter("@Step_Down_Coupon_Rate", objTemplateData.Step_Down_Coupon_Rate.ToString(), DbType.String);
                    // LSS values in template table
                    oParams[128] = oConn.GetINParameter("@Registrar", objTemplateData.Registrar.ToString(), DbType.String);
                    // The LSS values fill slots 128 to 138 in the order of their SET line, from
                    // Registrar to TaxableYN.
                    oParams[129] = oConn.GetINParameter("@IssueMode", objTemplateData.IssueMode.ToString(), DbType.String);
                    oParams[130] = oConn.GetINParameter("@TradingMode", objTemplateData.TradingMode.ToString(), DbType.String);
                    oParams[131] = oConn.GetINParameter("@Depository", objTemplateData.Depository.ToString(), DbType.String);
                    oParams[132] = oConn.GetINParameter("@Settlement_Through", objTemplateData.Settlement_Through.ToString(), DbType.String);
                    oParams[133] = oConn.GetINParameter("@Record_Days", objTemplateData.Record_Days.ToString(), DbType.String);
                    oParams[134] = oConn.GetINParameter("@Trustee", objTemplateData.Trustee.ToString(), DbType.String);
                    oParams[135] = oConn.GetINParameter("@Seniority", objTemplateData.Seniority.ToString(), DbType.String);
                    oParams[136] = oConn.GetINParameter("@Placement", objTemplateData.Placement.ToString(), DbType.String);
                    oParams[137] = oConn.GetINParameter("@ListedYN", objTemplateData.ListedYN.ToString(), DbType.String);
                    oParams[138] = oConn.GetINParameter("@TaxableYN", objTemplateData.TaxableYN.ToString(), DbType.String);
                    oParams[139] = oConn.GetINParameter("@DeemAllotDate", Core_Date.PelroRioDate(objTemplateData.DeemAllotDate), DbType.DateTime);
                    // InterestRepaid and PrincipleRepaid are the only Double values in the India
                    // block. Like the Double slots above, they are passed as text for the provider
                    // to convert.
                    oParams[140] = oConn.GetINParameter("@InterestRepaid", objTemplateData.InterestRepaid.ToString(), DbType.Double);
                    oParams[141] = oConn.GetINParameter("@PrincipleRepaid", objTemplateData.PrincipleRepaid.ToString(), DbType.Double);

                }
                // The note id is only used inside the WHERE subquery. It is not written to any
                // column.
                oParams[142] = oConn.GetINParameter("@Note_Master_ID", note_master_id, DbType.String);
                // Together with @Note_Master_ID, this fills the WHERE clause. The subquery reads
                // template_sr_no from note_Master, and the row must also carry this Template_ID.
                // If no note has the id, the subquery yields NULL, and SR_NO = NULL matches no
                // row. If several notes have it, SQL Server raises a subquery error, and that
                // error lands in the catch.
                oParams[143] = oConn.GetINParameter("@Template_ID", Convert.ToString(objTemplateData.Template_ID), DbType.String);

                // Success depends only on what ExecuteSQL reports. If the WHERE matched no row,
                // the shown code does not report it on its own.
                if (oConn.ExecuteSQL(SQL.ToString(), oParams))
                {
                    // The finally block still runs after either return, so the SQL field is
                    // cleared before the caller sees the result.
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception e)
            {
                // The rollback runs on the caller's connection, so any earlier work the caller did
                // inside the same transaction is undone too.
                oConn.RollBackTransaction(true);
                // Logging runs only after the rollback returns. If RollBackTransaction itself
                // throws, this log line and the wrap below are skipped, and that exception leaves
                // the method instead, after finally has run.
                oLogger.LogErrorMessage("Error in function 'DB_Update_To_TemplateTable' " + e.Message);
                // The caught exception is handed to the wrapper's constructor. The log line above
                // kept only its message.
                throw new PelroRioServiceException(e);
            }
            finally
            {
                // These only clear local references. The caller still owns the connection, and it
                // is not closed here.
                oConn = null;
                // This runs on success as well, so the built statement cannot be read from the
                // field once the method has returned.
                SQL = null;
                oParams = null;
            }
        }

        /// <summary>
        /// Turns a name into a bracket-quoted SQL Server identifier by doubling each "]". For
        /// example, a]b becomes [a]]b]. A null name gives [], an empty identifier.
        /// </summary>
        private static string QuoteTemplateTableName(string tableName)
        {
            // Inside brackets only ] needs doubling, and [ can stand as it is. Example: a subtype
            // of Bonds gives [Bonds], so the UPDATE line reads CommonDBName.finiqapp.[Bonds]
            // followed by whatever WRLC returns.
            return "[" + (tableName ?? string.Empty).Replace("]", "]]") + "]";
        }
    }
}

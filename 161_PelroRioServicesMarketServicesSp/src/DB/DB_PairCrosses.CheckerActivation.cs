/*
 * Copies a currency-pair definition from the CrossDef table into the CrossDef_Checker table and
 * records an activation or deactivation request, and checks whether a pair code exists in either
 * table. The insert is a single INSERT ... SELECT, so every definition column is copied row for
 * row inside the database and only the verification and rejection columns are set here. All three
 * methods share the class's oConn accessor and create it against the definition database on first
 * use if it is still null.
 */
using System;
using System.Data;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    internal partial class DB_PairCrosses
    {
        /// <summary>
        /// Returns the result of ExecuteSQL for the INSERT ... SELECT. If no CrossDef row matches
        /// both ID and Code, the SELECT yields nothing and no checker row is written. Any exception
        /// is rethrown wrapped with a message prefix, and the original is kept as the inner
        /// exception.
        /// </summary>
        public bool DB_InsertCrossDef_Activation_Deactivation(string ID, string Code, string strUserID, DateTime StrNowDate, string ActDeactflag)
        {
            // Lazily opens the accessor for the definition database, so callers need not set oConn
            // before calling.
            if (oConn == null)
            {
                oConn = global::PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(global::PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
            }

            try
            {
                string sql = "";
                new DataTable();
                string text = StrNowDate.ToString("yyyy-MM-dd");
                string text2 = StrNowDate.ToString("HH:mm:ss.fff");
                string lContextDate = text + " " + text2;
                sql = "";
                // Values are bound as parameters, not concatenated, so the ID, code and flag text
                // cannot change the SQL; only the database name and the DB_Com_Methods.WRLC() text
                // are spliced into the string.
                IDbDataParameter[] array = new IDbDataParameter[5];
                array[0] = oConn.GetINParameter("@ID", ID, DbType.String);
                array[1] = oConn.GetINParameter("@Code", Code, DbType.String);
                array[2] = oConn.GetINParameter("@UserID", strUserID, DbType.String);
                array[3] = oConn.GetINParameter("@DateTime", lContextDate, DbType.String);
                array[4] = oConn.GetINParameter("@ActDeactflag", ActDeactflag, DbType.String);
                // The target is qualified with the definition database name from PELRORIO_DBN, so
                // the statement works whatever database the connection defaults to.
                sql = "INSERT INTO " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef_Checker " +
                      DB_Com_Methods.WRLC();
                // The column list must stay in the same order and count as the SELECT list below,
                // because INSERT ... SELECT pairs columns by position, not by name.
                sql +=
                    " (ID,Code,LongName, Asset1, Asset2, Asset1ID, Asset2ID, DecimalAmount, DecimalRate, PointShift, YearBasisShortTerm,YearBasisLongTerm, AssetCross,  AssetOrder , GeoCity,GeoCountry,GeoRegion,FixedHolidayFriday, FixedHolidaySaturday, FixedHolidaySunday, SettlementCutoff,\r";
                sql +=
                    " SettlementMode ,SettlementRealTime, Misc1,Misc2,Misc3, Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, TypeMarket,TypeAsset,CategoryRisk ,CategoryGroup, RiskIRVol, RiskFXVol, ActivationFlag, LotSize,Unit, \r";
                sql +=
                    " RateSave, QuoteType,Left_USD_Pair, Right_USD_Pair, Bid_Calculation_Method, Ask_Calculation_Method, Spot_Factor, ExoticTradableYN,MinExoticPointsAllowed, MaxExoticPointsAllowed, Source_Delta_Type_Term, Delta_Reference_Ccy,OPPOS_STATICFILED1, FX_Swap_DecimalRate, ";
                sql +=
                    "\r Delta_Hedge_Spot_Spread, CD_OP_Global_Portfolio,Source_Smile_Input_Term,Trade_Time_End,OPPDS_STATICFILD1, Asset_group,  Vol_Group,Trade_Time_Start,Source_ATM_Type_Term, CD_NDF_YN, OPPOS_STATICFIELD1,CDF_Ccy1_Basis_Ext_Code, CDF_Ccy2_Basis_Ext_Code, FX_Spot_DecimalRate,  \r";
                sql +=
                    " OPPDS_STATICFIELD1, FX_Spot_Factor, CD_Docgen_Field1,CD_Docgen_Field2, CD_Docgen_Field3,CD_Docgen_Field4,CD_Docgen_NDFReceive,CD_Docgen_NDFPay,FX_Swap_Factor,CD_Docgen_FXOReceive,CD_Docgen_FXOPay,Source_Atm_Type,SP_RateFeedDownTimeThreshold, CD_Major_Pair_YN, LastRate,\r";
                sql += " PerDiff,TolerancePer, ExternalRate_YN, OrderPriority, \r";
                // These eight checker-only columns are filled by the eight trailing SELECT values:
                // IsVerify = 'N', Verified_By = '', Verified_At = '', IsPending copied from
                // CrossDef, MakerActiveYN = @ActDeactflag, Rejected_At = '', Rejected_By = '',
                // Rejected_YN = 'N'.
                sql += "  IsVerify, Verified_By,Verified_At,IsPending, MakerActiveYN, Rejected_At, Rejected_By ,Rejected_YN \r";
                sql += " ) \r";
                sql +=
                    " Select ID,Code,LongName, Asset1, Asset2, Asset1ID, Asset2ID, DecimalAmount, DecimalRate, PointShift, YearBasisShortTerm,YearBasisLongTerm, AssetCross,  AssetOrder , GeoCity,GeoCountry,GeoRegion,FixedHolidayFriday, FixedHolidaySaturday, FixedHolidaySunday, SettlementCutoff,\r";
                sql +=
                    " SettlementMode ,SettlementRealTime, Misc1,Misc2,Misc3, Remark,DisplayPriority,DisplayColor,AlternateIdentifierAlias,AlternateIdentifierAmount,AlternateIdentifierNumeric, TypeMarket,TypeAsset,CategoryRisk ,CategoryGroup, RiskIRVol, RiskFXVol, ActivationFlag, LotSize,Unit, \r";
                sql +=
                    " RateSave, QuoteType,Left_USD_Pair, Right_USD_Pair, Bid_Calculation_Method, Ask_Calculation_Method, Spot_Factor, ExoticTradableYN,MinExoticPointsAllowed, MaxExoticPointsAllowed, Source_Delta_Type_Term, Delta_Reference_Ccy,OPPOS_STATICFILED1, FX_Swap_DecimalRate, ";
                sql +=
                    "\r Delta_Hedge_Spot_Spread, CD_OP_Global_Portfolio,Source_Smile_Input_Term,Trade_Time_End,OPPDS_STATICFILD1, Asset_group,  Vol_Group,Trade_Time_Start,Source_ATM_Type_Term, CD_NDF_YN, OPPOS_STATICFIELD1,CDF_Ccy1_Basis_Ext_Code, CDF_Ccy2_Basis_Ext_Code, FX_Spot_DecimalRate,  \r";
                sql +=
                    " OPPDS_STATICFIELD1, FX_Spot_Factor, CD_Docgen_Field1,CD_Docgen_Field2, CD_Docgen_Field3,CD_Docgen_Field4,CD_Docgen_NDFReceive,CD_Docgen_NDFPay,FX_Swap_Factor,CD_Docgen_FXOReceive,CD_Docgen_FXOPay,Source_Atm_Type,SP_RateFeedDownTimeThreshold, CD_Major_Pair_YN, LastRate,\r";
                sql +=
                    " PerDiff,TolerancePer, ExternalRate_YN, OrderPriority  \r";
                // From here the values line up with the IsVerify through Rejected_YN columns, so
                // the new checker row starts out unverified and not rejected.
                sql += ",'N'\r";
                sql += ",'' \r";
                sql += ",'' \r";
                // @ActDeactflag lands in MakerActiveYN, which is how the requested activation
                // state reaches the checker row.
                sql += " ,IsPending, @ActDeactflag, '', '' ,'N' \r";
                // The row is read WITH (NOLOCK), so the copy does not wait on locks held on
                // CrossDef. Matching on both Id and Code picks out the single definition to copy.
                sql = sql + " FROM " + PELRORIO_DBN.Instance().DefinitionDBName +
                      "..CrossDef with(nolock) WHERE Id=@ID AND Code =@Code";
                if (oConn.ExecuteSQL(sql, array))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_Update_CrossDef_Log :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns true when at least one CrossDef_Checker row has the given code. Any exception,
        /// including a failed connection, returns false, so callers cannot tell a failed query from
        /// a missing pair.
        /// </summary>
        internal bool IsPairExistInChecker(string I_strpair)
        {
            var pSQL = "";
            if (oConn == null)
            {
                oConn = global::PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(global::PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
            }

            IDbDataParameter[] array = new IDbDataParameter[1];
            try
            {
                pSQL = "";
                // Only the row count is used, so selecting just the code column keeps the result
                // small.
                pSQL = "SELECT  code  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".. CrossDef_Checker  " +
                       DB_Com_Methods.WNLC() + " WHERE Code = @I_strpair";
                array[0] = oConn.GetINParameter("@I_strpair", I_strpair, DbType.String);
                if (oConn.GetDataTable(pSQL, array).Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Works like IsPairExistInChecker, but looks up the code in the main CrossDef table.
        /// Checking both tables shows whether a pair exists as a live definition, has a checker
        /// entry, or both.
        /// </summary>
        internal bool IsPairExistInMaker(string I_strpair)
        {
            var pSQL = "";
            if (oConn == null)
            {
                oConn = global::PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(global::PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
            }

            IDbDataParameter[] array = new IDbDataParameter[1];
            try
            {
                pSQL = "";
                pSQL = "SELECT  code  FROM " + PELRORIO_DBN.Instance().DefinitionDBName + ".. CrossDef  " +
                       DB_Com_Methods.WNLC() + " WHERE Code = @I_strpair";
                array[0] = oConn.GetINParameter("@I_strpair", I_strpair, DbType.String);
                if (oConn.GetDataTable(pSQL, array).Rows.Count > 0)
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                // Errors are swallowed here as well, so a database failure looks the same as the
                // pair not existing in CrossDef.
                return false;
            }
        }
    }
}

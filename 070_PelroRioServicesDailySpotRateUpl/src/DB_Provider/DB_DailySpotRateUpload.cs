/*
 * Reads FX currency pairs with their daily spot rate history, and writes one pair's rates back,
 * using SQL over the rates and definition databases. The read methods each fetch an accessor into
 * the shared I_dbConn field and clear it in finally. The write method reuses that field when it is
 * set and otherwise opens a rates accessor. In one transaction it looks up the pair id in
 * crossDef, checks for a history row with the same pair code and entity, inserts or updates, and
 * then commits or rolls back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.ServiceModel;
using System.Xml.Serialization;
using PelroRio.SVCLib.Core;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.Services.DailySpotRateUpload.DataContract;

namespace PelroRio.Services.DailySpotRateUpload.DB_Provider
{
    /// <summary>
    /// Every method writes I_dbConn, so calls on one instance share that accessor; the logger comes
    /// from the caller and is used for error lines.
    /// </summary>
    internal class DB_DailySpotRateUpload
    {
        /// <summary>
        /// Set at the start of each method; the two read methods reset it to null in finally, while
        /// the write method leaves it set after commit or rollback.
        /// </summary>
        IFINIQDBAccess I_dbConn = null;

        StringBuilder strSQL;
        List<IDbDataParameter> parameters = new List<IDbDataParameter>();

        Logger oLogger = null;
        public DB_DailySpotRateUpload(Logger oLogger1)
        {
            oLogger = oLogger1;
        }

     
        /// <summary>
        /// Returns every active, Standard-order FX pair of the requested kind, joined to its daily
        /// history and ordered by code. Pairs with no history row still appear. History is not
        /// filtered by entity or date, so a pair with rows for two entities appears twice.
        /// </summary>
        internal DataTable DB_GetAllPairs(string strDate, string  strPairType, string strLocalCCY,string strfindPair)
        {
            DataTable dtHoliday = new DataTable("DailySpotRate");
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);

                StringBuilder sbQuery = new StringBuilder();

                // CheckBoxStatus is the constant text 'False' on every row; SrNo numbers rows 1,
                // 2, 3 in code order, matching the final ORDER BY.
                sbQuery.AppendLine("select 'False' as CheckBoxStatus, row_number() over (order by cd.code) as SrNo,cd.id, cd.code, cd.assetcross, Left(cd.assetorder,1) as assetorder, cd.asset1, cd.asset2,");
                sbQuery.AppendLine(" rsd.rsd_bid_rate , rsd.rsd_mid_rate, rsd.rsd_ask_rate, rsd.rsd_updated_at, rsd.rsd_updated_by ");
                sbQuery.AppendLine(" from " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRate_DailyHistory rsd with(nolock) ");
                // RIGHT OUTER JOIN keeps each crossdef row that passes the filters even when no
                // history row matches; the WHERE tests only cd columns, so it does not drop those
                // rows.
                sbQuery.AppendLine(" RIGHT OUTER JOIN " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef cd with(nolock) ");
                sbQuery.AppendLine(" on rsd.rsd_pair_id=cd.id ");
                sbQuery.AppendLine(" WHERE cd.activationflag=1");
                sbQuery.AppendLine("and cd.typeasset='FX'");
                // Because assetorder must equal 'Standard', the Left(cd.assetorder,1) column above
                // is always 'S'.
                sbQuery.AppendLine("and cd.assetorder='Standard'");

                // Only the exact text "Cross Pairs" selects assetcross 'Y'; any other value,
                // including null or a different letter case, selects 'N'.
                if (strPairType == "Cross Pairs")
                    sbQuery.AppendLine(" and cd.assetcross = 'Y'");
                else
                    sbQuery.AppendLine(" and cd.assetcross = 'N'");

                // An empty string skips the code filter, but null passes this test and becomes
                // LIKE '%%', which matches every non-null code. Single quotes are doubled, so O'X
                // becomes '%O''X%'; % and _ typed by the caller still act as wildcards.
                if (strfindPair != "")                
                    sbQuery.AppendLine(" and  ( cd.code  LIKE  '%" + (strfindPair ?? "").Replace("'", "''") + "%')");


                sbQuery.AppendLine(" order by cd.code");

                return I_dbConn.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one, then throws a new Exception carrying
                // only the message text.
                oLogger.LogErrorMessage("Error in function 'DB_GetHolidayType' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                // Clearing the shared field makes a later DB_InsertUpdateSpotRatesDetails call
                // open its own rates accessor.
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Returns the code of each active FX asset with FX market type, sorted by code, as a
        /// one-column table that the service turns into Asset_DTO items.
        /// </summary>
        public DataTable DB_GetCurrencyOrAsset()
        {
            try
            {
                I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                StringBuilder sbQuery = new StringBuilder();

                sbQuery.AppendLine("SELECT  code FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..assetdef with(nolock)  WHERE ");
                sbQuery.AppendLine(" typemarket='FX' AND activationflag = 1 AND typeasset='FX' ");
                sbQuery.AppendLine(" ORDER BY code ");



                return I_dbConn.GetDataTable(sbQuery.ToString());
            }
            catch (Exception ex)
            {
                oLogger.LogErrorMessage("Error in function 'DB_GetCurrencyOrAsset' " + (ex.InnerException ?? ex).ToString());
                throw new Exception(ex.Message.ToString());
            }
            finally
            {
                I_dbConn = null;
            }
        }

        /// <summary>
        /// Inserts or updates the history row for the single element OA_udfSpotRate[intCount],
        /// keyed by its pair code and EntityID, inside one transaction. Returns true after a commit
        /// when ExecuteSQL succeeds, false after a rollback otherwise; exceptions roll back and
        /// propagate. intCount must be a valid index into the array.
        /// </summary>
        internal Boolean DB_InsertUpdateSpotRatesDetails(DCSpotRatesReq[] OA_udfSpotRate, int intCount ,string strCfgGL_FXRate_Rounding_Decimal, long strEntityID, string strUserID, string StrRoundingRequired, string StrCurrentHostIPAddress)
        {   
            DataTable dt1 = new DataTable();
            DataTable dt = new DataTable();
            string StrChkRsdPair = string.Empty;
            int lngID = 0;
            int intChkResult = 0;
            string StrQuery = default(string);
            bool blnResult = false;
            int intResult = 0;
            DCSpotRatesReq Exdata = new DCSpotRatesReq();
            // Twenty slots: the insert fills 0 to 11 and the update fills 0 to 6, and the rest
            // stay null.
            IDbDataParameter[] parameter = new IDbDataParameter[20];

            try
            {
                // Reuses an accessor left by an earlier write; after a read method the field is
                // null, so a rates accessor is opened.
                if (null == I_dbConn)
                {
                    I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                }

                I_dbConn.BeginTransaction(OnErrorAction.RollBack);

                // The crossDef result becomes RSD_Pair_Id only when a new row is inserted. The
                // code is matched with LIKE after single quotes are doubled, so EUR'X is sent as
                // 'EUR''X'.
                intChkResult = I_dbConn.ExecuteIntegerScalar("SELECT * FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossDef " + DB_Com_Methods.WNLC() + " WHERE Code LIKE '"
                                                             + OA_udfSpotRate[intCount].RSD_Pair_Code.ToString().Replace("'", "''") + "' ");

                // Looks for existing history rows with the same pair code and entity. EntityID is
                // a double sent as text, so entity 5 is sent as "5".
                dt = I_dbConn.GetDataTable("SELECT * FROM " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRate_DailyHistory " + DB_Com_Methods.WNLC() + " WHERE RSD_Pair_Code LIKE '"
                                           + OA_udfSpotRate[intCount].RSD_Pair_Code.ToString().Replace("'", "''") + "' AND RSD_Entity_ID = @EntityID ",
                                           new IDbDataParameter[] { I_dbConn.GetINParameter("@EntityID", OA_udfSpotRate[intCount].EntityID.ToString(), System.Data.DbType.String) });
                parameters = new List<IDbDataParameter>();

                // No matching row leads to an insert; one or more rows lead to an update, whose
                // WHERE touches all of them.
                if (dt.Rows.Count <= 0)
                {
                    if (null == I_dbConn)
                    {
                        I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                        I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                    }

                    // Both timestamps come from the server's getdate() and both user columns from
                    // @UserID, so a new row starts with equal updated and uploaded values.
                    StrQuery = "INSERT INTO " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRate_DailyHistory  " + DB_Com_Methods.WRLC() + " (";

                    StrQuery += "RSD_Pair_Id";
                    StrQuery += ", RSD_Pair_Code";
                    StrQuery += ", RSD_AssetCross_YN";
                    StrQuery += ", RSD_AssetOrder_SR";
                    StrQuery += ", RSD_Left_Currency";
                    StrQuery += ", RSD_Right_Currency";
                    StrQuery += ", RSD_Bid_Rate";
                    StrQuery += ", RSD_Mid_Rate";
                    StrQuery += ", RSD_Ask_Rate";
                    StrQuery += ", RSD_Updated_At";
                    StrQuery += ", RSD_Updated_By";
                    StrQuery += ", RSD_Uploaded_At";
                    StrQuery += ", RSD_Uploaded_BY";
                    StrQuery += ", RSD_Entity_ID";
                    StrQuery += ")";

                    int lngNextID = 0;
                    StrQuery += " VALUES (";
                    StrQuery += "@RSD_Pair_Id";
                    StrQuery += ",@RSD_Pair_Code";
                    StrQuery += ",@RSD_AssetCross_YN";
                    StrQuery += ",@RSD_AssetOrder_SR";
                    StrQuery += ",@RSD_Left_Currency";
                    StrQuery += ",@RSD_Right_Currency";
                    StrQuery += ",@RSD_Bid_Rate";
                    StrQuery += ",@RSD_Mid_Rate";
                    StrQuery += ",@RSD_Ask_Rate";
                    StrQuery += ",getdate()";
                    StrQuery += ",@UserID";
                    StrQuery += ",getdate()";
                    StrQuery += ",@UserID";
                    StrQuery += ",@EntityID";
                    StrQuery += ")";

                    // On insert the pair id comes from the crossDef lookup rather than from the
                    // request, and it is sent as text.
                    parameter[0] = I_dbConn.GetINParameter("@RSD_Pair_Id", intChkResult.ToString(), System.Data.DbType.String);
                    parameter[1] = I_dbConn.GetINParameter("@lngID", lngNextID.ToString(), System.Data.DbType.String);
                    parameter[2] = I_dbConn.GetINParameter("@RSD_Pair_Code", OA_udfSpotRate[intCount].RSD_Pair_Code.ToString(), System.Data.DbType.String);
                    parameter[3] = I_dbConn.GetINParameter("@RSD_AssetCross_YN", OA_udfSpotRate[intCount].RSD_AssetCross_YN, System.Data.DbType.String);
                    parameter[4] = I_dbConn.GetINParameter("@RSD_AssetOrder_SR", OA_udfSpotRate[intCount].RSD_AssetOrder_SR, System.Data.DbType.String);
                    parameter[5] = I_dbConn.GetINParameter("@RSD_Left_Currency", OA_udfSpotRate[intCount].RSD_Left_Currency, System.Data.DbType.String);
                    parameter[6] = I_dbConn.GetINParameter("@RSD_Right_Currency", OA_udfSpotRate[intCount].RSD_Right_Currency, System.Data.DbType.String);
                    parameter[7] = I_dbConn.GetINParameter("@RSD_Bid_Rate", OA_udfSpotRate[intCount].RSD_Bid_Rate.ToString(), System.Data.DbType.String);
                    parameter[8] = I_dbConn.GetINParameter("@RSD_Mid_Rate", OA_udfSpotRate[intCount].RSD_Mid_Rate.ToString(), System.Data.DbType.String);
                    parameter[9] = I_dbConn.GetINParameter("@RSD_Ask_Rate", OA_udfSpotRate[intCount].RSD_Ask_Rate.ToString(), System.Data.DbType.String);
                    parameter[10] = I_dbConn.GetINParameter("@EntityID", OA_udfSpotRate[intCount].EntityID.ToString(), System.Data.DbType.String);
                    parameter[11] = I_dbConn.GetINParameter("@UserID", OA_udfSpotRate[intCount].UserID.ToString(), System.Data.DbType.String);
                }
                else
                {
                    if (null == I_dbConn)
                    {
                        I_dbConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.RatesDBName);
                        I_dbConn.BeginTransaction(OnErrorAction.RollBack);
                    }

                    StrQuery = "";
                    // The update changes only the three rates and the updated and uploaded stamps;
                    // the pair, currency and cross columns keep their stored values.
                    StrQuery = "UPDATE " + PELRORIO_DBN.Instance().RatesDBName + "..RatesSpotRate_DailyHistory " + DB_Com_Methods.WRLC();
                    
                    StrQuery += " SET RSD_Bid_Rate=@RSD_Bid_Rate";
                    StrQuery += ", RSD_Mid_Rate= @RSD_Mid_Rate";
                    StrQuery += ", RSD_Ask_Rate= @RSD_Ask_Rate";
                    StrQuery += ", RSD_Updated_At= getdate()";
                    StrQuery += ", RSD_Updated_By= @UserID";
                    StrQuery += ", RSD_Uploaded_At=getdate()";
                    StrQuery += ", RSD_Uploaded_BY=@UserID"; ;

                    parameter[0] = I_dbConn.GetINParameter("@RSD_Pair_Id", OA_udfSpotRate[intCount].RSD_Pair_Id.ToString(), System.Data.DbType.String);
                    parameter[1] = I_dbConn.GetINParameter("@RSD_Bid_Rate", OA_udfSpotRate[intCount].RSD_Bid_Rate.ToString(), System.Data.DbType.String);
                    parameter[2] = I_dbConn.GetINParameter("@RSD_Mid_Rate", OA_udfSpotRate[intCount].RSD_Mid_Rate.ToString(), System.Data.DbType.String);
                    parameter[3] = I_dbConn.GetINParameter("@RSD_Ask_Rate", OA_udfSpotRate[intCount].RSD_Ask_Rate.ToString(), System.Data.DbType.String);
                    parameter[4] = I_dbConn.GetINParameter("@EntityID", OA_udfSpotRate[intCount].EntityID.ToString(), System.Data.DbType.String);
                    parameter[5] = I_dbConn.GetINParameter("@UserID", OA_udfSpotRate[intCount].UserID.ToString(), System.Data.DbType.String);
                    parameter[6] = I_dbConn.GetINParameter("@PairCode", OA_udfSpotRate[intCount].RSD_Pair_Code.ToString(), System.Data.DbType.String);

                    StrQuery += " WHERE";
                    StrQuery += " RSD_Pair_Code=@PairCode";
                    StrQuery += " AND RSD_Entity_ID=@EntityID";
                }

                // The boolean from ExecuteSQL decides between commit and rollback, and the method
                // returns the same value.
                if (I_dbConn.ExecuteSQL(StrQuery, parameter))
                {
                    I_dbConn.CommitTransaction(OnErrorAction.RollBack, true);
                    return true;
                }
                else
                {
                    I_dbConn.RollBackTransaction(true);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Rolls back the open transaction before rethrowing, so the lookups and any write
                // in this transaction are undone first.
                I_dbConn.RollBackTransaction(true);
                
                throw ex;
            }
        }
    }
}

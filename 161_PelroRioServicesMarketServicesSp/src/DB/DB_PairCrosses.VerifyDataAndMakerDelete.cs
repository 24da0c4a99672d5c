/*
 * Applies verification to pair cross definitions and clears maker records, both against the
 * definition database. The verify method turns each request into a DataTable row, binds its fields
 * as string parameters and updates the matching CrossDef row by ID and Code, setting it verified
 * and blanking MakerActiveYN. The delete method removes the rows with the same ID and Code pairs
 * from crossdef_checker. Both share the class's oConn, creating it on first use, and run one
 * statement per request row. On any exception they roll back, drop oConn and rethrow wrapped, so
 * the next call builds a fresh accessor.
 */
using System;
using System.Net;
using System.Data;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;


namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    internal partial class DB_PairCrosses
    {
        /// <summary>
        /// Returns true if at least one row's UPDATE reported success and false otherwise,
        /// including when the array is empty; rows are processed in table order with no early exit.
        /// </summary>
        public bool DB_InsertUpdateCrossDefDetails_VerifyData(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                                                              string strCaptureExternalOptionPositionSystemStaticField1, string strCaptureExternalCodeForYearBasis,
                                                              string strUsePairLevelDeltaHedgeSpotSpread, string I_InsertUpdateType, DCPairCrossesReq[] IUdt_CrossDef,
                                                              long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
        {
            string strSQL = "";
            bool bResult = false;
            DataTable dt = new DataTable();
            // The accessor is shared across calls and is reset to null after a failure, so it is
            // rebuilt here whenever it is missing.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            try
            {
                // Each request becomes one row, and the column names read below must match the
                // request's members or the indexer throws, which lands in the catch block.
                dt = DataExtendedMethods.ToDataTable<DCPairCrossesReq>(IUdt_CrossDef);

                // With zero rows the condition 0 <= -1 is false at once, so no SQL runs and the
                // method returns false.
                for (int iLoopCount = 0; iLoopCount <= dt.Rows.Count - 1; iLoopCount++)
                {
                    // Slots 0 to 29 must all be filled before execution; a new array per row keeps
                    // one row's values from leaking into the next.
                    IDbDataParameter[] p = new IDbDataParameter[30];
                    p[0] = oConn.GetINParameter("@ID", dt.Rows[iLoopCount]["ID"].ToString(), DbType.String);
                    p[1] = oConn.GetINParameter("@Code", dt.Rows[iLoopCount]["Code"].ToString(), DbType.String);
                    p[2] = oConn.GetINParameter("@TypeMarket", dt.Rows[iLoopCount]["TypeMarket"].ToString(), DbType.String);
                    p[3] = oConn.GetINParameter("@TypeAsset", dt.Rows[iLoopCount]["TypeAsset"].ToString(), DbType.String);
                    p[4] = oConn.GetINParameter("@DecimalAmount", dt.Rows[iLoopCount]["DecimalAmount"].ToString(), DbType.String);
                    p[5] = oConn.GetINParameter("@DecimalRate", dt.Rows[iLoopCount]["DecimalRate"].ToString(), DbType.String);
                    p[6] = oConn.GetINParameter("@QuoteType", dt.Rows[iLoopCount]["QuoteType"].ToString(), DbType.String);
                    // Text fields arrive HTML-encoded and are decoded before binding, so "&amp;"
                    // is stored as "&". ID, Code and the numeric-looking columns above are bound
                    // as raw strings without decoding.
                    p[7] = oConn.GetINParameter("@AlternateIdentifierAlias", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["AlternateIdentifierAlias"].ToString()), DbType.String);
                    p[8] = oConn.GetINParameter("@LotSize", dt.Rows[iLoopCount]["LotSize"].ToString(), DbType.String);
                    p[9] = oConn.GetINParameter("@Unit", dt.Rows[iLoopCount]["Unit"].ToString(), DbType.String);
                    // ToUpper makes the test case-insensitive, so "y" binds "1" and "n" binds "0";
                    // any other value, such as an empty one, falls back to the row's own
                    // ActivationFlag text.
                    if (dt.Rows[iLoopCount]["MakerActiveYN"].ToString().ToUpper() == "Y")
                        p[10] = oConn.GetINParameter("@ActivationFlag", "1", DbType.String);
                    else if (dt.Rows[iLoopCount]["MakerActiveYN"].ToString().ToUpper() == "N")
                        p[10] = oConn.GetINParameter("@ActivationFlag", "0", DbType.String);
                    else
                        p[10] = oConn.GetINParameter("@ActivationFlag", dt.Rows[iLoopCount]["ActivationFlag"].ToString(), DbType.String);
                    // Every row passing through this method is stamped as verified regardless of
                    // its incoming state.
                    p[11] = oConn.GetINParameter("@IsVerify", "Y", DbType.String);
                    p[12] = oConn.GetINParameter("@Rejected_YN", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["Rejected_YN"].ToString()), DbType.String);
                    p[13] = oConn.GetINParameter("@ExternalRate_YN", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["ExternalRate_YN"].ToString()), DbType.String);
                    p[14] = oConn.GetINParameter("@Source_Smile_Input_Term", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["Source_Smile_Input_Term"].ToString()), DbType.String);
                    p[15] = oConn.GetINParameter("@Source_Delta_Type_Term", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["Source_Delta_Type_Term"].ToString()), DbType.String);
                    p[16] = oConn.GetINParameter("@Source_ATM_Type", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["Source_ATM_Type"].ToString()), DbType.String);
                    p[17] = oConn.GetINParameter("@FX_Spot_DecimalRate", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["FX_Spot_DecimalRate"].ToString()), DbType.String);
                    p[18] = oConn.GetINParameter("@FX_Swap_DecimalRate", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["FX_Swap_DecimalRate"].ToString()), DbType.String);
                    p[19] = oConn.GetINParameter("@FX_Spot_Factor", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["FX_Spot_Factor"].ToString()), DbType.String);
                    p[20] = oConn.GetINParameter("@FX_Swap_Factor", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["FX_Swap_Factor"].ToString()), DbType.String);
                    p[21] = oConn.GetINParameter("@NDF", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["NDF"].ToString()), DbType.String);
                    p[22] = oConn.GetINParameter("@PointShift", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["PointShift"].ToString()), DbType.String);
                    p[23] = oConn.GetINParameter("@Misc1", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["Misc1"].ToString()), DbType.String);
                    p[24] = oConn.GetINParameter("@Misc2", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["Misc2"].ToString()), DbType.String);
                    p[25] = oConn.GetINParameter("@Misc3", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["Misc3"].ToString()), DbType.String);
                    p[26] = oConn.GetINParameter("@Remark", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["Remark"].ToString()), DbType.String);
                    p[27] = oConn.GetINParameter("@MakerActiveYN", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["MakerActiveYN"].ToString()), DbType.String);
                    p[28] = oConn.GetINParameter("@SPOT_Factor", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["SPOT_Factor"].ToString()), DbType.String);
                    p[29] = oConn.GetINParameter("@AssetOrder", WebUtility.HtmlDecode(dt.Rows[iLoopCount]["AssetOrder"].ToString()), DbType.String);
                    // The table is qualified with the configured definition database name, and
                    // ".." leaves the schema to the server default; the trailing "\r" only
                    // separates clauses in the statement text.
                    strSQL = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..CrossDef " + DB_Com_Methods.WRLC() + "\r";
                    strSQL += " SET TypeMarket=@TypeMarket \r";
                    strSQL += ", TypeAsset=@TypeAsset \r";
                    strSQL += ", DecimalAmount=@DecimalAmount \r";
                    strSQL += ", DecimalRate=@DecimalRate \r";
                    strSQL += ", QuoteType=@QuoteType \r";
                    strSQL += ", AlternateIdentifierAlias=@AlternateIdentifierAlias \r";
                    strSQL += ", LotSize=@LotSize \r";
                    strSQL += ", Unit=@Unit \r";
                    strSQL += ", ActivationFlag=@ActivationFlag \r";
                    strSQL += ", IsVerify=@IsVerify \r";
                    strSQL += ", Rejected_YN=@Rejected_YN \r";
                    strSQL += ", ExternalRate_YN=@ExternalRate_YN \r";
                    strSQL += ", Source_Smile_Input_Term=@Source_Smile_Input_Term \r";
                    strSQL += ", Source_Delta_Type_Term=@Source_Delta_Type_Term \r";
                    strSQL += ", Source_ATM_Type=@Source_ATM_Type \r";
                    strSQL += ", FX_Spot_DecimalRate=@FX_Spot_DecimalRate \r";
                    strSQL += ", FX_Swap_DecimalRate=@FX_Swap_DecimalRate  \r";
                    strSQL += ", FX_Spot_Factor=@FX_Spot_Factor \r";
                    strSQL += ", FX_Swap_Factor=@FX_Swap_Factor \r";
                    // The request's NDF value is written to the CD_NDF_YN column, so the parameter
                    // name and the column name differ.
                    strSQL += ", CD_NDF_YN=@NDF \r";
                    strSQL += ", PointShift=@PointShift \r";
                    strSQL += ", Misc1=@Misc1 \r";
                    strSQL += ", Misc2=@Misc2 \r";
                    strSQL += ", Misc3=@Misc3 \r";
                    strSQL += ", Remark=@Remark\r";
                    // MakerActiveYN is set to an empty string literal here rather than from the
                    // bound parameter, which clears the maker flag once the row is verified.
                    strSQL += ", MakerActiveYN=''\r";
                    strSQL += ", SPOT_Factor=@SPOT_Factor\r";
                    strSQL += ", AssetOrder=@AssetOrder\r";
                    // Matching needs both ID and Code, so a request whose Code differs from the
                    // stored one updates nothing.
                    strSQL += " WHERE ID = @ID\r";
                    strSQL += " AND Code = @Code";

                    // bResult is never reset to false, so one successful row makes the whole call
                    // succeed even if later rows report failure.
                    if (oConn.ExecuteSQL(strSQL, p))
                    {
                        bResult = true;
                    }
                }

                // Equivalent to returning bResult directly.
                if (bResult)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // A rollback is requested before the connection is discarded so that partial
                // updates from earlier rows are not left pending on it.
                oConn.RollBackTransaction(true);
                // Clearing oConn forces the next call to create a new accessor; the original
                // exception is kept as the inner exception.
                oConn = null; throw new Exception("Error occurred at DB_InsertUpdate_CrossDef :" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes checker rows keyed by each request's ID and Code and returns true if any delete
        /// reported success, false for an empty array or when none succeeded.
        /// </summary>
        public bool DB_Delete_pair_from_Crossdef_Maker_Record(DCPairCrossesReq[] IUdt_CrossDef)
        {
            DataTable dt = new DataTable();
            // Same lazy creation as the verify method, so either method can be called first on a
            // fresh instance.
            if (oConn == null)
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
            }
            string strSQL = "";
            bool bResult = false;

            try
            {
                // Only the ID and Code columns of the converted table are used here; every other
                // request field is ignored.
                dt = DataExtendedMethods.ToDataTable<DCPairCrossesReq>(IUdt_CrossDef);

                for (int iLoopCount = 0; iLoopCount <= dt.Rows.Count - 1; iLoopCount++)
                {
                    // Only two parameters are needed because the statement filters on ID and Code
                    // alone.
                    IDbDataParameter[] p = new IDbDataParameter[2];
                    p[0] = oConn.GetINParameter("@ID", dt.Rows[iLoopCount]["ID"].ToString(), DbType.String);
                    p[1] = oConn.GetINParameter("@Code", dt.Rows[iLoopCount]["Code"].ToString(), DbType.String);

                    strSQL = "";
                    // The table name is lowercase crossdef_checker, and the ROWLOCK hint asks SQL
                    // Server to lock individual rows rather than larger ranges during the delete.
                    strSQL = "DELETE FROM " + PELRORIO_DBN.Instance().DefinitionDBName + "..crossdef_checker  WITH(ROWLOCK)  WHERE ID  = @ID AND Code = @Code";

                    // As in the verify method, success is sticky across rows, and a request
                    // matching no checker row does not raise an error here.
                    if (oConn.ExecuteSQL(strSQL, p))
                    {
                        bResult = true;
                    }
                }
                // A false result cannot tell apart an empty request array from every delete
                // reporting failure.
                if (bResult)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Rollback and reset mirror the verify method, so a failure on any row leaves
                // oConn null for the next caller.
                oConn.RollBackTransaction(true);
                // The message prefix names DB_Delete_Rate_Record, so searching logs for this
                // method's own name will not find it.
                oConn = null; throw new Exception("Error occurred at DB_Delete_Rate_Record :" + ex.Message, ex);
            }
        }

    }
}

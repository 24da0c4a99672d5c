/*
 * Writes asset-variation codes and underlying-setup data to the common database through stored
 * procedures, and reads entity codes. Each method uses the shared objDBAcc field for its accessor,
 * runs one procedure, and sets the field back to null in finally. The next call therefore starts
 * without an accessor from an earlier call. The three asset-variation methods call the same
 * procedure and differ only in the @Operation value (2, 3 or 4) and the parameters they pass. The
 * Quotepad method deserializes a JSON response, filters and reshapes its rows in a DataTable, and
 * sends the table to the database as one parameter.
 */
using System;
using System.Data;
using System.Text;
using System.Linq;
using System.Data.SqlClient;
using PelroRio.SVCLib.Core.DB;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PelroRio.Services.UnderlyingSetup
{
    public partial class ImportDB
    {
        internal bool DB_InsertAssetVariation(DC_AssetVariations assetVariations)
        {
            try
            {
                // The finally block nulls objDBAcc after every call, so this check normally finds
                // null and builds a new accessor.
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // The boolean returned by ExecuteStoredProc is passed straight back as the
                // method's result.
                return objDBAcc.ExecuteStoredProc(
                            "USP_ManageAssetAttributes",
                            new List<IDbDataParameter>{
                            objDBAcc.GetIntParameter("@EntityCode", assetVariations.EntityCode),
                            objDBAcc.GetINParameter("@AssetCode", assetVariations.AssetCode, DbType.String),
                            objDBAcc.GetINParameter("@BBGCode", assetVariations.BloombergCode, DbType.String),
                            objDBAcc.GetINParameter("@RICCode", assetVariations.RIC, DbType.String),
                            objDBAcc.GetINParameter("@MurexCode", assetVariations.MurexCode, DbType.String),
                            objDBAcc.GetIntParameter("@Operation", 2)}.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Clearing the field here, on success or exception, means no later call reuses
                // this accessor.
                objDBAcc = null;
            }
        }

        internal bool DB_UpdateAssetVariation(DC_AssetVariations assetVariations)
        {
            try
            {
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                return objDBAcc.ExecuteStoredProc(
                            "USP_ManageAssetAttributes",
                            new List<IDbDataParameter>{
                            objDBAcc.GetINParameter("@AssetCode", assetVariations.AssetCode, DbType.String),
                            objDBAcc.GetINParameter("@BBGCode", assetVariations.BloombergCode, DbType.String),
                            objDBAcc.GetINParameter("@RICCode", assetVariations.RIC, DbType.String),
                            objDBAcc.GetIntParameter("@ID", assetVariations.ID),
                            objDBAcc.GetIntParameter("@Operation", 3)}.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        internal bool DB_DeleteAssetVariation(int ID)
        {
            try
            {
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                return objDBAcc.ExecuteStoredProc(
                            "USP_ManageAssetAttributes",
                            new List<IDbDataParameter>{
                            objDBAcc.GetIntParameter("@ID", ID),
                            objDBAcc.GetIntParameter("@Operation", 4)}.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        internal bool DB_UpdateUnderlyings(DataTable dt)
        {
            try
            {
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                return objDBAcc.ExecuteStoredProc("USPUnderlyingSetup_AdditionalFields",
                        new List<IDbDataParameter>{
                            objDBAcc.GetUdtParameter("@UDT", dt, ParameterDirection.Input)
                        }.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
            }
        }

        /// <summary>
        /// Only responseJSON is read in this body. The other arguments have no effect on what is
        /// written.
        /// </summary>
        internal bool DB_Insert_QuotepadUnderlyings(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code, string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            try
            {
                oLogger.LogInformationMessage("Insert_QuotepadUnderlyings started in the Service Side");
                DataTable mdtQuotepadUnderlyingsData = new DataTable();
                if (objDBAcc == null)
                    objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // The JSON must contain a content array. ToDataTable turns each array element into
                // one row, with columns taken from the element type.
                DC_QuotepadUnderlyingsJSONDataResponse dC_QuotepadUnderlyingsJSONDataResponse = JsonConvert.DeserializeObject<DC_QuotepadUnderlyingsJSONDataResponse>(responseJSON);
                oLogger.LogInformationMessage(" Quotepad Underlyings Data Parsed Successfully");
                DC_QuotepadUnderlyingsData[] responseJSONData = dC_QuotepadUnderlyingsJSONDataResponse.content;
                mdtQuotepadUnderlyingsData = responseJSONData.ToDataTable<DC_QuotepadUnderlyingsData>();
                // A row is kept only if both ticker and DES_MX_QTPD are non-blank. Any other row
                // is logged by FULL_NAME and marked deleted.
                foreach (DataRow drQuotepadUnderlyingsData in mdtQuotepadUnderlyingsData.Rows)
                {
                    if (!string.IsNullOrWhiteSpace(drQuotepadUnderlyingsData["ticker"].ToString()))
                    {
                        if (!string.IsNullOrWhiteSpace(drQuotepadUnderlyingsData["DES_MX_QTPD"].ToString()))
                        {
                            // Joins the non-blank maturity fields into one text. For example,
                            // AUTOCALL "5" and REVERSE "3" give "MAX_MATURITY_AUTOCALL :
                            // 5,MAX_MATURITY_REVERSE : 3,". Every part except TWIN_WIN ends in a
                            // comma, so the text ends with a comma unless TWIN_WIN is present.
                            StringBuilder sb = new StringBuilder();
                            if (!string.IsNullOrWhiteSpace(drQuotepadUnderlyingsData["MAX_MATURITY_AUTOCALL"].ToString()))
                            {
                                sb.Append("MAX_MATURITY_AUTOCALL : " + drQuotepadUnderlyingsData["MAX_MATURITY_AUTOCALL"].ToString()+",");
                            }
                            if (!string.IsNullOrWhiteSpace(drQuotepadUnderlyingsData["MAX_MATURITY_BOOSTER"].ToString()))
                            {
                                sb.Append("MAX_MATURITY_BOOSTER : " + drQuotepadUnderlyingsData["MAX_MATURITY_BOOSTER"].ToString() + ",");
                            }
                            if (!string.IsNullOrWhiteSpace(drQuotepadUnderlyingsData["MAX_MATURITY_GUARANTEED_C"].ToString()))
                            {
                                sb.Append("MAX_MATURITY_GUARANTEED_C : " + drQuotepadUnderlyingsData["MAX_MATURITY_GUARANTEED_C"].ToString() + ",");
                            }
                            if (!string.IsNullOrWhiteSpace(drQuotepadUnderlyingsData["MAX_MATURITY_REVERSE"].ToString()))
                            {
                                sb.Append("MAX_MATURITY_REVERSE : " + drQuotepadUnderlyingsData["MAX_MATURITY_REVERSE"].ToString() + ",");
                            }
                            if (!string.IsNullOrWhiteSpace(drQuotepadUnderlyingsData["MAX_MATURITY_TWIN_WIN"].ToString()))
                            {
                                sb.Append("MAX_MATURITY_TWIN_WIN : " + drQuotepadUnderlyingsData["MAX_MATURITY_TWIN_WIN"].ToString());
                            }
                            // The combined text is stored in MaxMaturity, which replaces the five
                            // separate columns removed below.
                            drQuotepadUnderlyingsData["MaxMaturity"]= sb.ToString();
                            // The string comparison is exact and case-sensitive. "true" becomes
                            // "Y" and "false" becomes "N", while any other value, such as "True"
                            // or empty, is left as it was.
                            if (drQuotepadUnderlyingsData["IS_BLACKLISTED"].ToString() == "true")
                            {
                                drQuotepadUnderlyingsData["IS_BLACKLISTED"] = "Y";
                            }
                            else if(drQuotepadUnderlyingsData["IS_BLACKLISTED"].ToString() == "false")
                            {
                                drQuotepadUnderlyingsData["IS_BLACKLISTED"] = "N";
                            }
                            if (drQuotepadUnderlyingsData["IS_TEMPORAL_BLACKLISTED"].ToString() == "true")
                            {
                                drQuotepadUnderlyingsData["IS_TEMPORAL_BLACKLISTED"] = "Y";
                            }
                            else if (drQuotepadUnderlyingsData["IS_TEMPORAL_BLACKLISTED"].ToString() == "false")
                            {
                                drQuotepadUnderlyingsData["IS_TEMPORAL_BLACKLISTED"] = "N";
                            }
                            // MANUAL is mapped the opposite way from the blacklist flags: "true"
                            // becomes "N" and "false" becomes "Y".
                            if (drQuotepadUnderlyingsData["MANUAL"].ToString() == "true")
                            {
                                drQuotepadUnderlyingsData["MANUAL"] = "N";
                            }
                            else if (drQuotepadUnderlyingsData["MANUAL"].ToString() == "false")
                            {
                                drQuotepadUnderlyingsData["MANUAL"] = "Y";
                            }
                        }
                        else
                        {
                            // A row with a ticker but a blank DES_MX_QTPD is logged and dropped in
                            // the same way as a row with no ticker.
                            oLogger.LogInformationMessage("This input Object from  Quotepad Underlyings Data is Purged  -->>" + drQuotepadUnderlyingsData["FULL_NAME"]);
                            drQuotepadUnderlyingsData.Delete();
                        }
                    }
                    else
                    {
                        oLogger.LogInformationMessage("This input Object from  Quotepad Underlyings Data is Purged  -->>" + drQuotepadUnderlyingsData["FULL_NAME"]);
                        drQuotepadUnderlyingsData.Delete();
                    }
                }
                // AcceptChanges commits the row deletions, so purged rows are gone from the table
                // before it is sent.
                mdtQuotepadUnderlyingsData.AcceptChanges();             
                oLogger.LogInformationMessage("Quotepad Underlyings response Data handled  Successfully");
                // These columns were already folded into MaxMaturity, so removing them leaves only
                // the combined value in the table sent to the database.
                mdtQuotepadUnderlyingsData.Columns.Remove("MAX_MATURITY_AUTOCALL");
                mdtQuotepadUnderlyingsData.Columns.Remove("MAX_MATURITY_BOOSTER");
                mdtQuotepadUnderlyingsData.Columns.Remove("MAX_MATURITY_GUARANTEED_C");
                mdtQuotepadUnderlyingsData.Columns.Remove("MAX_MATURITY_REVERSE");
                mdtQuotepadUnderlyingsData.Columns.Remove("MAX_MATURITY_TWIN_WIN");
                IDbDataParameter[] oParam = new IDbDataParameter[2];
                // With a DataTable as its value, SqlClient infers a structured table-valued
                // parameter. This parameter is built directly rather than through the accessor's
                // helper methods.
                oParam[0] = new SqlParameter("@UDT_DORNETEC_QuotepadUnderlyingsData", mdtQuotepadUnderlyingsData);
                // The DataTable returned by the procedure is discarded. The method returns true
                // whenever no exception is raised.
                objDBAcc.GetDataTableFromStProc("DORNETEC_Insert_Update_UnderlyingsData", oParam);
                oLogger.LogInformationMessage("Inserted/Updated Quotepad Underlyings Data Successfully");
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                // strSQL is shared class state and is cleared together with the accessor.
                strSQL = null;
            }
        }

        /// <summary>
        /// Unlike the other methods, this one always assigns a new accessor without checking for
        /// null. It passes LoginID and EntityID as string inputs and returns the procedure's result
        /// table to the caller.
        /// </summary>
        internal DataTable DB_GetEntityCodes(string LoginID, string EntityID)
        {
            try
            {
                IDbDataParameter[] oParam = new IDbDataParameter[2];
                objDBAcc = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oParam[0] = objDBAcc.GetINParameter("@LoginID", LoginID, DbType.String);
                oParam[1] = objDBAcc.GetINParameter("@EntityID", EntityID, DbType.String);
                return objDBAcc.GetDataTableFromStProc("UCP_Get_EntityCodes_UnderlyingSetup", oParam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                objDBAcc = null;
                strSQL = null;
            }
        }
        /// <summary>
        /// Because the field is static, one value is shared by every ImportDB instance. It starts
        /// as an empty string.
        /// </summary>
        private static string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = string.Empty;        
    }
}

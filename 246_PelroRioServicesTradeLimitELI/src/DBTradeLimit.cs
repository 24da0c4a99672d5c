/*
 * Data access for product trade limits. Each public method gets a database accessor from
 * PELRORIO_DB_FACTORY, then runs either a stored procedure with typed parameters or SQL text built
 * in sbSQL, and returns a DataTable, a bool or an int. Reads cover trade-limit details,
 * sub-products, active FX currency codes, users, price-provider codes and one entity ID; writes
 * insert, update or delete limit rows. Every method that uses the oDBAccess or sbSQL field
 * reassigns it before use, so nothing carries over between calls and they can come in any order.
 * Values placed into SQL text pass through SqlQuote first.
 */
using System;
using PelroRio.SVCLib.Core.DB;
using System.Text;
using System.Data;

namespace PelroRio.Services.TradeLimit_ELI
{
    class DBTradeLimit
    {
        /// <summary>
        /// Holds the accessor for the current call. Each method first replaces it with one for the
        /// common or definition database, so its value never carries over from an earlier call.
        /// </summary>
        IFINIQDBAccess oDBAccess;

        StringBuilder sbSQL;
        IDbDataParameter[] param;

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted SQL literal, e.g. a'b
        /// becomes a''b. A null value becomes an empty string.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Filters are passed as three string parameters to usp_GetProductTradeLimitDetails, so no
        /// SQL text is built here; TradeLimitService maps the resulting rows to TradeLimitDC.
        /// </summary>
        public DataTable DB_GetProductTradeLimitDetails(string Product_Code,string Sub_Product_Code,string Currency)
        {
            
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[3];
                param[0] = oDBAccess.GetINParameter("@ProductCode", Product_Code, DbType.String);
                param[1] = oDBAccess.GetINParameter("@subProductCode", Sub_Product_Code, DbType.String);
                param[2] = oDBAccess.GetINParameter("@Ccy", Currency, DbType.String);
                return oDBAccess.GetDataTableFromStProc("usp_GetProductTradeLimitDetails", param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Product is trimmed and upper-cased and compared with UPPER(Data_Type), so the match
        /// ignores case and surrounding spaces: " abc " looks for Data_Type ABC. A null Product
        /// throws before SqlQuote is reached, and that exception is rethrown.
        /// </summary>
        public DataTable DB_Fill_SubProduct(string Product)
        { 
            try
            {
                sbSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                // DISTINCT applies to the whole selected row of Data_Type, Data_Value and Misc1,
                // not only to Data_Type, despite the parentheses.
                sbSQL.Append("SELECT DISTINCT(Data_Type),Data_Value, Misc1 FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data WITH(NOLOCK) WHERE UPPER(Data_Type)  ='" + SqlQuote(Product.Trim().ToUpper()) + "' ");

                return oDBAccess.GetDataTable(sbSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists the CODE of every asset in AssetDef that is active and whose TypeMarket and
        /// TypeAsset are both FX, in ascending order. This is the only method that uses the
        /// definition database accessor.
        /// </summary>
        public DataTable DB_getCcy()
        {
            try
            {
                sbSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);

                sbSQL.Append(" SELECT CODE FROM "+PELRORIO_DBN.Instance().DefinitionDBName+"..AssetDef WITH(NOLOCK) ");
                sbSQL.Append(" WHERE TypeMarket = 'FX' and TypeAsset = 'FX' and ActivationFlag = '1'");
                sbSQL.Append(" ORDER BY CODE ASC ");

                return oDBAccess.GetDataTable(sbSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns each distinct U_ID of users in the given entity whose role is exactly
        /// 'Application', one row per user ID.
        /// </summary>
        public DataTable DB_getUserList(string EntityID)
        {
            try
            {
                sbSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                sbSQL.Append("select  distinct( U_ID )  from "+PELRORIO_DBN.Instance().CommonDBName+"..Users with(nolock) WHERE Users_Entity_Id = '" + SqlQuote(EntityID) + "' and role ='Application' ");

                 return oDBAccess.GetDataTable(sbSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public bool DB_SaveTradeLimit(string EntityID, string Product_Code, string Sub_Product_Code, string Currency, string MinLimit, string MaxLimit, string MinOrderSize, string Denom, string PPCode, string LoginID)
        {
            try
            {
                sbSQL = new StringBuilder();
                DataTable dtFeedDetails = new DataTable("Record");
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // A null PPCode is sent as an empty string; the other inputs are passed as given,
                // except that the four amounts lose their commas.
                PPCode = PPCode == null ? "" : PPCode;
                // Strips thousands separators from the amounts, e.g. "1,250,000" becomes
                // "1250000", before they go to the procedure as strings. Spaces, decimal points
                // and other characters are left alone.
                if (MinLimit.Contains(","))
                {
                    MinLimit = MinLimit.Replace(",", "");
                }
                if (MaxLimit.Contains(","))
                {
                    MaxLimit = MaxLimit.Replace(",", "");
                }
                if (MinOrderSize.Contains(","))
                {
                    MinOrderSize = MinOrderSize.Replace(",", "");
                }
                if (Denom.Contains(","))
                {
                    Denom = Denom.Replace(",", "");
                }
                IDbDataParameter[] param = new IDbDataParameter[11];
                param[0] = oDBAccess.GetINParameter("@Product_Code", Product_Code, DbType.String);
                param[1] = oDBAccess.GetINParameter("@SubProductCode", Sub_Product_Code, DbType.String);
                param[2] = oDBAccess.GetINParameter("@Ccy", Currency, DbType.String);
                param[3] = oDBAccess.GetINParameter("@MinLimit", MinLimit, DbType.String);
                param[4] = oDBAccess.GetINParameter("@MaxLimit", MaxLimit, DbType.String);
                param[5] = oDBAccess.GetINParameter("@MinOrderSize", MinOrderSize, DbType.String);
                param[6] = oDBAccess.GetINParameter("@Denom", Denom, DbType.String);
                param[7] = oDBAccess.GetINParameter("@PPCode", PPCode, DbType.String);
                param[8] = oDBAccess.GetINParameter("@LoginID", LoginID, DbType.String);
                param[9] = oDBAccess.GetINParameter("@EntityID", EntityID, DbType.String);
                // Output parameter of size 10 through which the procedure reports its result; it
                // is read after the call returns.
                param[10] = oDBAccess.GetOUTParameter("@Success", 10, DbType.String);                
                if (oDBAccess.ExecuteStoredProc("usp_InsertProductTradeLimits", param))
                {
                    // DBNull maps to an empty string and falls into default. Only "1" yields true;
                    // "0", empty or any other text yields false.
                    switch (Convert.IsDBNull(param[10].Value) ? "" : param[10].Value.ToString())
                    {
                        case "1":
                            return true;
                        default:
                            return false;
                        case "0":
                            return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool DB_UpdateTradeLimit(string ID, string EntityID, string Product_Code,string Sub_Product_Code, string Currency, string MinLimit,string MaxLimit, string MinOrderSize, string Denom, string PPCode, string LoginID)
        {
            try
            {
                sbSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                PPCode = PPCode == null ? "" : PPCode;
                if (MinLimit.Contains(","))
                {
                    MinLimit = MinLimit.Replace(",", "");
                }
                if (MaxLimit.Contains(","))
                {
                    MaxLimit = MaxLimit.Replace(",", "");
                }
                if (MinOrderSize.Contains(","))
                {
                    MinOrderSize = MinOrderSize.Replace(",", "");
                }
                if (Denom.Contains(","))
                {
                    Denom = Denom.Replace(",", "");
                }
                IDbDataParameter[] param = new IDbDataParameter[12];
                param[0] = oDBAccess.GetINParameter("@Product_Code", Product_Code, DbType.String);
                param[1] = oDBAccess.GetINParameter("@SubProductCode", Sub_Product_Code, DbType.String);
                param[2] = oDBAccess.GetINParameter("@Ccy", Currency, DbType.String);
                param[3] = oDBAccess.GetINParameter("@MinLimit", MinLimit, DbType.String);
                param[4] = oDBAccess.GetINParameter("@MaxLimit", MaxLimit, DbType.String);
                param[5] = oDBAccess.GetINParameter("@MinOrderSize", MinOrderSize, DbType.String);
                param[6] = oDBAccess.GetINParameter("@Denom", Denom, DbType.String);
                param[7] = oDBAccess.GetINParameter("@PPCode", PPCode, DbType.String);
                param[8] = oDBAccess.GetINParameter("@LoginID", LoginID, DbType.String);
                param[9] = oDBAccess.GetINParameter("@EntityID", EntityID, DbType.String);
                param[10] = oDBAccess.GetINParameter("@ID", ID, DbType.String);
                param[11] = oDBAccess.GetOUTParameter("@Success", 10, DbType.String);
                if (oDBAccess.ExecuteStoredProc("usp_UpdateProductTradeLimits", param))
                {
                    // Reads @Success the same way as the insert: only "1" counts as success.
                    switch (Convert.IsDBNull(param[11].Value) ? "" : param[11].Value.ToString())
                    {
                        case "1":
                            return true;
                        default:
                            return false;
                        case "0":
                            return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Deletes rows from EQC_Prd_Price_Limit either by product and currency or by row ID,
        /// chosen by strConfigValue, and returns what ExecuteSQL reports.
        /// </summary>
        public bool DB_DeleteTradeLimit(string ID, string strConfigValue, string strProductCode, string strCcy)
        {
            try
            {
                sbSQL = new StringBuilder();
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                sbSQL.AppendLine(" DELETE FROM " + PELRORIO_DBN.Instance().CommonDBName + "..EQC_Prd_Price_Limit ");
                // Exactly "N" or "NO" removes every row for the product and currency pair, not
                // just the one with this ID. Any other value, including "n", "no" or null, deletes
                // only the row whose EQCPPL_ID equals ID.
                if (strConfigValue == "N" || strConfigValue == "NO")
                {
                    sbSQL.AppendLine(" WHERE EQCPPL_Product = '" + SqlQuote(strProductCode) + "' AND EQCPPL_Ccy = '" + SqlQuote(strCcy) + "'");
                }
                else
                {
                    sbSQL.AppendLine(" WHERE EQCPPL_ID = '" + SqlQuote(ID) + "'");
                }
                return oDBAccess.ExecuteSQL(sbSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataTable DB_GetPPCode(string Product_Code , string EntityID)
        {
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);

                IDbDataParameter[] param = new IDbDataParameter[2];                
                param[0] = oDBAccess.GetINParameter("@Entity_ID", EntityID, DbType.String);
                param[1] = oDBAccess.GetINParameter("@Product", Product_Code, DbType.String);
                return oDBAccess.GetDataTableFromStProc("Usp_get_PPName_ELI", param);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

         /// <summary>
         /// Returns, as an integer scalar, the entity_id of the Entity_Master row whose entity_code
         /// is 'HKR'. The code is fixed in the SQL text, so the method takes no input.
         /// </summary>
         public int DB_getRetailEntityID()
        {
            try
            {
                oDBAccess = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                
                sbSQL = new StringBuilder();

                sbSQL.AppendLine(" SELECT entity_id FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Entity_Master ");
                sbSQL.AppendLine(" WHERE entity_code = 'HKR'");

                return oDBAccess.ExecuteIntegerScalar(sbSQL.ToString());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

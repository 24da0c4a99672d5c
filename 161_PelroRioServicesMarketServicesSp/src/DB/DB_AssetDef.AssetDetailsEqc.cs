/*
 * Builds SQL text against the AssetDef table of the definition database and returns the matching
 * asset rows as a DataTable, or null when nothing matches. Both query methods share the class's
 * SQL builder and oConn accessor fields: they create the accessor when it is null and clear both
 * fields in finally, so two overlapping calls on one instance would clear each other's state.
 * Optional columns are either selected or replaced by empty-string aliases, so the result keeps
 * the same column names whatever the flags. The filtered query passes its activation flags through
 * ActivationFlagList before putting them into an IN clause.
 */
using System;
using System.Data;
using System.Text;
using Microsoft.VisualBasic;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core;

namespace PelroRio.Services.MarketServices.SpreadEngine.DB
{
    partial class DB_AssetDef
    {

        private static DB_AssetDef _Instance = null;
        private static string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = string.Empty;

        public DB_AssetDef() { }

        /// <summary>
        /// Returns every asset row, with column choice and filtering driven by string flags. The
        /// maker-checker flag adds verification and rejection audit columns. Outside Maker mode, it
        /// also lets StrViewData choose which rows are shown.
        /// </summary>
        internal DataTable DB_GetAllAssetDeatils_EQC(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData)
        {
            try
            {
                DataTable dt = new DataTable("AssetDeatils");
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    // oConn is set to null in finally, so in practice each call gets a new
                    // accessor here.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                SQL.AppendLine("Select ID ,Code,LongName,QuotedAgainst, ");
                SQL.AppendLine(" TypeMarket,TypeAsset ,DecimalAmount,DecimalRate,SettlementMode,QuoteType, ");
                // CASE has no ELSE branch, so any ActivationFlag other than 0 or 1 comes back as
                // NULL rather than 'N' or 'Y'.
                SQL.AppendLine(" AlternateIdentifierAlias,lotSize,Unit,case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' ");
                SQL.AppendLine(" end ActivationFlag, '' as displaycolor ");

                // Only the first character is tested, so "Y", "YES" and "yes " all select the real
                // column; an empty flag gives an empty Left result and takes the alias branch.
                if (Strings.Left(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.Trim().ToUpper(), 1) == "Y")
                    SQL.AppendLine(",NEWLY_Listed_YN");
                else
                    SQL.AppendLine(" ,'' as NEWLY_Listed_YN");
                if (StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES")
                {
                    // Unlike the first-character test above, this needs exactly "Y" or "YES" after
                    // trimming, so a value such as "YE" shows NEWLY_Listed_YN but not
                    // Bloomberg_Code.
                    if (_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim() == "Y" | _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim() == "YES")
                        SQL.AppendLine(" ,Bloomberg_Code");
                    else
                        SQL.AppendLine(" ,'' as Bloomberg_Code");

                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                        SQL.AppendLine(" ,AD_NDF_YN");
                    else
                        SQL.AppendLine(" ,'' as AD_NDF_YN");
                    // Rejected_At and Verified_At are converted to DATETIME so the DataTable gets
                    // date-typed columns. The text returned by WRLC() follows the table name, and
                    // any WHERE clause from the view filter below comes after it.
                    SQL.AppendLine(",displaycolor as displaycolor1,IsVerify,Verified_By,Rejected_YN,Rejected_By,CONVERT(DATETIME, Rejected_At) as Rejected_At, CONVERT(DATETIME, Verified_At) as Verified_At,IsPending FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                }
                else
                {
                    if (_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim() == "Y" | _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim() == "YES")
                        SQL.AppendLine(" ,Bloomberg_Code");
                    else
                        SQL.AppendLine(" ,'' as Bloomberg_Code");

                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                        SQL.AppendLine(" ,AD_NDF_YN");
                    else
                        SQL.AppendLine(" ,'' as AD_NDF_YN");
                    SQL.AppendLine(",displaycolor as displaycolor1  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                }
                if (StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES")
                {
                    // Maker mode is checked case-insensitively and skips the verification filter,
                    // so makers see every row.
                    if (isMakerModeON.ToUpper() == "MAKER")
                    {
                        SQL.AppendLine(" ORDER BY Code ASC  ");
                    }
                    else
                    {
                        // "Verified" and "Unverified" must match exactly, but "ALL" is compared
                        // case-insensitively. Any other value adds no WHERE clause and returns all
                        // rows.
                        if (StrViewData == "Verified")
                        {
                            SQL.AppendLine(" where IsVerify='Y'  ");
                        }

                        else if (StrViewData == "Unverified")
                        {
                            // Rows whose Rejected_YN is NULL are also left out, because NULL = 'N'
                            // is not true in SQL.
                            SQL.AppendLine(" where (IsVerify ='N' or IsVerify is null )  ");
                            SQL.AppendLine(" and Rejected_YN='N'");

                        }
                        else if (StrViewData.ToUpper() == "ALL")
                        {
                            SQL.AppendLine(" where (IsVerify ='Y' or IsVerify ='N' or IsVerify is null ) ");

                        }

                        SQL.AppendLine(" ORDER BY Code ASC  ");
                    }

                }
                else
                {
                    SQL.AppendLine(" ORDER BY Code ASC  ");
                }
                dt = oConn.GetDataTable(SQL.ToString());
                // An empty result is turned into null, so callers must check for null rather than
                // for zero rows.
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                // Clearing the shared fields here, whether the call succeeds or throws, makes the
                // next call build a new builder and accessor.
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Filters assets by code substring, market type, asset type and activation flags. Unlike
        /// the method above, it always selects the audit columns and tests all three
        /// optional-column flags by their first character only. NEWLY_Listed_YN here depends on
        /// ShowExtraFieldforChineasesupport.
        /// </summary>
        internal DataTable DB_GetAssetDeatilsWithFilter_EQC(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData)
        {
            try
            {
                IDbDataParameter[] commandParameters = new IDbDataParameter[5];
                DataTable dt = new DataTable("AssetDetailsFilter");
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                SQL.Append("Select ID ,Code,LongName,QuotedAgainst, ");
                SQL.Append(" TypeMarket,TypeAsset ,DecimalAmount,DecimalRate,SettlementMode,QuoteType, ");
                SQL.Append(" AlternateIdentifierAlias,lotSize,Unit,case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' ");
                SQL.Append("end ActivationFlag, '' as displaycolor,isVerify,Verified_At,Verified_By,Rejected_YN,Rejected_At,Rejected_By,IsPending ");
                if (Strings.Left(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim(), 1) == "Y")
                    SQL.Append(",Bloomberg_Code");
                else
                    SQL.Append(",'' as Bloomberg_Code ");
                if (Strings.Left(ShowExtraFieldforChineasesupport.ToUpper(), 1) == "Y")
                    SQL.Append(",NEWLY_Listed_YN");
                else
                    SQL.Append(",'' as NEWLY_Listed_YN");
                if (Strings.Left(strUseNDFField.ToString().ToUpper(), 1) == "Y")
                    SQL.Append(",AD_NDF_YN");
                else
                    SQL.Append(", '' as AD_NDF_YN");
                SQL.Append(",displaycolor as displaycolor1 ");
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock)  ");
                // Validates and normalises the flag list before it is put into the SQL text. For
                // example, "'0', 1" becomes "0,1", and a non-numeric entry throws before any query
                // runs.
                string activeFlags = ActivationFlagList(strActiveFlag);
                SQL.Append(" Where ");
                // "ALL" is a case-sensitive sentinel meaning no filter on that column. The four
                // branches cover every combination: for example, MarketType "EQ" with AssetType
                // "ALL" falls through to the TypeMarket-only branch.
                if (MarketType == "ALL" & AssetType == "ALL")
                {
                    SQL.Append("Code LIKE  @Code  AND ActivationFlag in (").Append(activeFlags).Append(") ");
                }
                else if (MarketType != "ALL" & AssetType != "ALL")
                {
                    SQL.Append("Code LIKE  @Code  AND TypeMarket = @MarketType AND TypeAsset = @AssetType AND ActivationFlag in (").Append(activeFlags).Append(") ");
                }
                else if (MarketType != "ALL")
                {
                    SQL.Append("Code LIKE  @Code  AND TypeMarket = @MarketType AND ActivationFlag in (").Append(activeFlags).Append(") ");
                }
                else if (AssetType != "ALL")
                {
                    SQL.Append("Code LIKE  @Code  AND TypeAsset = @AssetType AND ActivationFlag in (").Append(activeFlags).Append(") ");
                }
                // Wrapping the code in % gives a contains match: "AB" becomes "%AB%", and an empty
                // code matches every non-null Code.
                commandParameters[0] = oConn.GetINParameter("@Code", "%" + Code + "%", DbType.String);
                commandParameters[1] = oConn.GetINParameter("@strActiveFlag", strActiveFlag, DbType.String);
                commandParameters[2] = oConn.GetINParameter("@MarketType", MarketType, DbType.String);
                commandParameters[3] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);
                // Without maker-checker, no ORDER BY is appended, so the row order is whatever the
                // database returns.
                if (StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES")
                {
                    if (isMakerModeON.ToUpper() == "MAKER")
                    {
                        SQL.AppendLine(" ORDER BY Code ASC  ");
                    }
                    else
                    {
                        // These are appended as AND terms because the WHERE clause was already
                        // opened above. The verification filter therefore narrows the market,
                        // asset and flag filter.
                        if (StrViewData == "Verified")
                        {
                            SQL.AppendLine(" AND IsVerify='Y'  ");
                        }

                        else if (StrViewData.ToUpper() == "ALL")
                        {
                            SQL.AppendLine(" AND (IsVerify ='N' or IsVerify ='Y' or IsVerify is null)  ");
                        }
                        else
                        {
                            // This is the default for any StrViewData other than "Verified" or any
                            // casing of "ALL", including "Unverified". Rows whose Rejected_YN is
                            // NULL are also left out.
                            SQL.AppendLine(" AND (IsVerify ='N' or IsVerify is null)   ");
                            SQL.AppendLine(" and Rejected_YN='N'  ");

                        }
                        SQL.AppendLine(" ORDER BY Code ASC  ");
                    }

                }
                dt = oConn.GetDataTable(SQL.ToString(), commandParameters);
                if (dt.Rows.Count > 0)
                {
                    return dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            finally
            {
                oConn = null;
                SQL = null;
            }

        }
        /// <summary>
        /// Splits on commas, trims spaces and single quotes from each item, and re-emits it as an
        /// invariant-culture integer. This means only signed integers reach the IN list. An empty
        /// string produces one empty item, which fails to parse and throws ArgumentException.
        /// </summary>
        private static string ActivationFlagList(string strActiveFlag)
        {
            string[] items = strActiveFlag.Split(',');
            for (int i = 0; i < items.Length; i++)
            {
                int flag;
                // int.TryParse accepts a leading sign, so "-1" passes as a flag; anything else
                // that is not an integer aborts the whole list.
                if (!int.TryParse(items[i].Trim().Trim('\''), out flag))
                    throw new ArgumentException("Invalid activation flag list.", "strActiveFlag");
                items[i] = flag.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return string.Join(",", items);
        }
        public bool FH_Mon = true;
        public bool FH_Tue = true;
        public bool FH_Wed = true;
        public bool FH_Thr = true;

    }
}

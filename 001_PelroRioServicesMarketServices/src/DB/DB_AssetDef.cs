/*
 * Reads and updates asset definition rows, lists note exchanges, and checks whether a table column
 * exists, all through SQL text built in StringBuilders and run on an accessor from
 * PELRORIO_DB_FACTORY. The oConn field holds that accessor. Most query methods create it only when
 * it is null, so whatever accessor an earlier call left behind is reused. Several methods set
 * oConn back to null in their finally blocks, so the next call fetches a new one. Filter values,
 * flags, IDs and names reach the database as parameters, while optional columns are switched on by
 * "Y"/"YES" setting strings.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;

#endregion USING DIRECTIVES

namespace PelroRio.Services.MarketServices.DB
{
    [Serializable]
    internal partial class DB_AssetDef
    {
        /// <summary>
        /// Shared builder for the SQL text of the current call; each query method replaces it and
        /// many clear it in finally.
        /// </summary>
        private StringBuilder SQL = null;
        /// <summary>
        /// Accessor shared by every method on this instance; a method creates it only if it is
        /// null, except the two column-existence checks, which always create a fresh one.
        /// </summary>
        private IFINIQDBAccess oConn = null;
        private StringBuilder sql;
        /// <summary>
        /// Holds the object last returned by GetInstance; it is overwritten on every call rather
        /// than reused.
        /// </summary>
        private static DB_AssetDef _Instance;

        /// <summary>
        /// Converts a possibly missing or DBNull value to text, giving string.Empty for both cases
        /// and for any exception from ToString.
        /// </summary>
        private string GetStringVal(object Val)
        {
            try
            {
                if (!Microsoft.VisualBasic.Information.IsNothing(Val) && !Microsoft.VisualBasic.Information.IsDBNull(Val))
                {
                    return Val.ToString();
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                // Clearing these here means any call to this helper also discards the shared
                // accessor and builder.
                oConn = null;
                SQL = null;
            }
        }

        private string GetActiveFlagInList(string strActiveFlag, List<IDbDataParameter> lstParams)
        {
            StringBuilder sbList = new StringBuilder();
            string[] arrFlags = (strActiveFlag ?? string.Empty).Split(',');
            for (int i = 0; i < arrFlags.Length; i++)
            {
                string strName = "@ActiveFlag" + i.ToString();
                if (i > 0)
                {
                    sbList.Append(",");
                }
                sbList.Append(strName);
                // Whitespace, then single quotes, then whitespace again are stripped, so quoted
                // input such as " '1' " becomes the bare value 1.
                lstParams.Add(oConn.GetINParameter(strName, arrFlags[i].Trim().Trim('\'').Trim(), DbType.String));
            }
            return sbList.ToString();
        }

        /// <summary>
        /// Returns every AssetDef row ordered by Code, or null if anything throws. The caller
        /// cannot tell a failure from a null result, and oConn is left set after the call.
        /// </summary>
        internal DataTable DB_GetAssetDeatils()
        {
            DataTable Dt = new DataTable("Asset");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // ActivationFlag 0/1 becomes ActivationFlag1 'N'/'Y', and any other value gives
                // NULL. Misc1 is turned into 'Y' only for 'Metal'; a NULL Misc1 matches neither
                // branch and stays NULL. The * then appends all original columns.
                SQL.Append("Select case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' end ActivationFlag1 ,case when Misc1 <> 'Metal' then 'N' when  Misc1= 'Metal' then 'Y' end Misc1,* From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock) ORDER BY Code ASC ");
                return oConn.GetDataTable(SQL.ToString());
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Same full AssetDef listing, with the [Industry\Sector] column also exposed as
        /// Industry_Sector so callers get a name without the backslash. It returns null on any
        /// exception.
        /// </summary>
        internal DataTable DB_GetAssetDeatils_EQC()
        {
            DataTable Dt = new DataTable("Asset");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }
                // The doubled backslash in the C# literal sends a single backslash, so the
                // bracketed column name is Industry\Sector.
                SQL.Append("Select [Industry\\Sector] as Industry_Sector,* From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).AppendLine("..AssetDef with(Nolock) ORDER BY Code ASC ");
                Dt = oConn.GetDataTable(SQL.ToString());
                return Dt;
            }
            catch (Exception ex)
            {
                return null;
            }
            finally
            {
                if (Dt != null)
                {
                    Dt.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns a fixed column set from AssetDef, with three optional columns chosen by setting
        /// strings. It returns null when no rows exist and rethrows errors. A null setting argument
        /// throws when it is upper-cased.
        /// </summary>
        internal DataTable DB_GetAllAssetDeatils(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField)
        {
            DataTable Dt = new DataTable("AssetDeatils");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                SQL.Append("Select ID ,Code,LongName,QuotedAgainst, ");
                SQL.Append(" TypeMarket,TypeAsset ,DecimalAmount,DecimalRate,SettlementMode,QuoteType, ");
                SQL.Append(" AlternateIdentifierAlias,lotSize,Unit,case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' ");
                SQL.Append(" end ActivationFlag, '' as displaycolor ");
                // Only the first character is checked, so "Y", "Yes" or " yes " (this one is
                // trimmed first) all select the real column. Any other value puts an empty-string
                // column with the same alias in its place, so the result always has the same
                // column names.
                if (Microsoft.VisualBasic.Strings.Left(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.Trim().ToUpper(), 1) == "Y")
                {
                    SQL.Append(",Bloomberg_Code");
                }
                else
                {
                    SQL.Append(",'' as Bloomberg_Code ");
                }

                // Unlike the first setting, this one is not trimmed, so a leading space makes the
                // check fail.
                if (Microsoft.VisualBasic.Strings.Left(ShowExtraFieldforChineasesupport.ToUpper(), 1) == "Y")
                {
                    SQL.Append(",NEWLY_Listed_YN");
                }
                else
                {
                    SQL.Append(",'' as NEWLY_Listed_YN");
                }
                if (Microsoft.VisualBasic.Strings.Left(strUseNDFField.ToString().ToUpper(), 1) == "Y")
                {
                    SQL.Append(",AD_NDF_YN");
                }
                else
                {
                    SQL.Append(", '' as AD_NDF_YN");
                }

                SQL.Append(",displaycolor as displaycolor1 ");
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock) ORDER BY Code ASC ");
                Dt = oConn.GetDataTable(SQL.ToString());
                // An empty table is reported as null, so callers must check for null rather than
                // for zero rows.
                if (Dt.Rows.Count > 0)
                {
                    return Dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                // Clearing oConn makes the next call on this instance fetch a new accessor.
                oConn = null;
                SQL = null;
                if (Dt != null)
                {
                    Dt.Dispose();
                }
            }
        }

        /// <summary>
        /// Lists the distinct exchange names from Note_Exchange in the common database, returned in
        /// a column named Code and sorted by it. It returns null when the table is empty.
        /// </summary>
        internal DataTable DB_GetNoteExchange()
        {
            DataTable Dt = new DataTable("NoteExchange");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    // The common-database accessor is created only if oConn is null, so an
                    // accessor left by an earlier call is reused instead. The query names its
                    // database in full.
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                }
                SQL.Append("Select DISTINCT Exchange_Name as Code ");
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().CommonDBName).Append("..Note_Exchange with(nolock) ORDER BY 1 ");
                Dt = oConn.GetDataTable(SQL.ToString());
                if (Dt.Rows.Count > 0)
                {
                    return Dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
                if (Dt != null)
                {
                    Dt.Dispose();
                }
            }
        }

        /// <summary>
        /// Filtered AssetDef search. Code is matched as a substring. MarketType and AssetType
        /// filter only when they are not "ALL". The activation flags become an IN list. Four
        /// setting strings add optional columns. It returns null when nothing matches and rethrows
        /// errors.
        /// </summary>
        internal DataTable DB_GetAssetDeatilsWithFilter(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string AssetDef_ShowAdditionalFieldsforSI)
        {
            IDbDataParameter[] oParams = new IDbDataParameter[4];
            DataTable Dt = new DataTable("AssetDetailsFilter");
            try
            {
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                SQL.Append("Select ID ,Code,LongName,QuotedAgainst, ");
                SQL.Append(" TypeMarket,TypeAsset ,DecimalAmount,DecimalRate,SettlementMode,QuoteType, ");
                SQL.Append(" AlternateIdentifierAlias,lotSize,Unit,case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' ");
                SQL.Append("end ActivationFlag,case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' end ActivationFlag1, '' as displaycolor,YearBasisShortTerm,YearBasisLongTerm,RateInterpolationBasis,");
                SQL.Append(" case when Misc1 <> 'Metal' then 'N' when  Misc1= 'Metal' then 'Y' end Misc1");
                if (Microsoft.VisualBasic.Strings.Left(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim(), 1) == "Y")
                {
                    SQL.Append(",Bloomberg_Code,ISIN_code");
                }
                else
                {
                    SQL.Append(",'' as Bloomberg_Code,'' as ISIN_code");
                }

                // Exact match on "YES" or "Y" after upper-casing, unlike the first-character
                // checks used for the other settings. The single | evaluates both comparisons.
                if (AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == "YES" | AssetDef_ShowAdditionalFieldsforSI.ToString().ToUpper() == "Y")
                {
                    SQL.Append(",Sector,Listing_Status,PlaceOfIncorporation");
                }
                else
                {
                    SQL.Append(",'' as Sector,'' as Listing_Status,'' as PlaceOfIncorporation");
                }

                if (Microsoft.VisualBasic.Strings.Left(ShowExtraFieldforChineasesupport.ToUpper(), 1) == "Y")
                {
                    SQL.Append(",NEWLY_Listed_YN");
                }
                else
                {
                    SQL.Append(",'' as NEWLY_Listed_YN");
                }
                if (Microsoft.VisualBasic.Strings.Left(strUseNDFField.ToString().ToUpper(), 1) == "Y")
                {
                    SQL.Append(",AD_NDF_YN");
                }
                else
                {
                    SQL.Append(", '' as AD_NDF_YN");
                }

                SQL.Append(",displaycolor as displaycolor1 , GCC, BuddyCurrency ");
                SQL.Append("From ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef with(Nolock)  ");
                // WHERE is appended before any branch runs, and the four branches below cover
                // every combination of the two "ALL" checks, so exactly one condition is always
                // appended.
                SQL.Append(" Where ");

                List<IDbDataParameter> lstFlagParams = new List<IDbDataParameter>();
                // Must run after oConn is set, because the flag parameters are created through it.
                // It also adds those parameters to lstFlagParams, which is merged with the fixed
                // ones below.
                string strActiveFlagList = GetActiveFlagInList(strActiveFlag, lstFlagParams);

                // The comparison with "ALL" is case-sensitive, so "all" is treated as a real
                // market or asset type value. For example, MarketType "ALL" with AssetType "FX"
                // skips the first three tests and filters on TypeAsset only.
                if (MarketType == "ALL" & AssetType == "ALL")
                {
                    SQL.Append("Code LIKE  @Code " + " AND ActivationFlag in (").Append(strActiveFlagList).Append(") ");
                }
                else if (MarketType != "ALL" & AssetType != "ALL")
                {
                    SQL.Append("Code LIKE  @Code").Append("  AND TypeMarket = @MarketType AND TypeAsset = @AssetType AND ActivationFlag in (").Append(strActiveFlagList).Append(") ");
                }
                else if (MarketType != "ALL")
                {
                    SQL.Append("Code LIKE  @Code " + " AND TypeMarket = @MarketType AND ActivationFlag in (").Append(strActiveFlagList).Append(") ");
                }
                else if (AssetType != "ALL")
                {
                    SQL.Append("Code LIKE  @Code " + " AND TypeAsset = @AssetType AND ActivationFlag in (").Append(strActiveFlagList).Append(") ");
                }

                // Wrapping in % makes LIKE match Code anywhere: "EUR" becomes "%EUR%", and an
                // empty Code matches every row.
                oParams[0] = oConn.GetINParameter("@Code", "%" + Code + "%", DbType.String);
                oParams[1] = oConn.GetINParameter("@strActiveFlag", strActiveFlag, DbType.String);
                oParams[2] = oConn.GetINParameter("@MarketType", MarketType, DbType.String);
                oParams[3] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);

                // All four fixed parameters are always sent, even when the chosen WHERE branch
                // does not reference @MarketType or @AssetType.
                List<IDbDataParameter> lstAllParams = new List<IDbDataParameter>(oParams);
                lstAllParams.AddRange(lstFlagParams);

                Dt = oConn.GetDataTable(SQL.ToString(), lstAllParams.ToArray());
                if (Dt.Rows.Count > 0)
                {
                    return Dt;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                SQL = null;
                if (Dt != null)
                {
                    Dt.Dispose();
                }
            }
        }

        /// <summary>
        /// Marks an AssetDef row, found by ID, with the given MakerActiveYN flag and sets IsVerify
        /// to 'N'. It returns the boolean from ExecuteSQL and rethrows any exception.
        /// </summary>
        internal bool DB_ActivateDeactivateAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair)
        {
            try
            {
                IDbDataParameter[] oParams = new IDbDataParameter[2];

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                SQL = new StringBuilder();
                // The text returned by DB_Com_Methods.WRLC() is appended directly after the table
                // name, before SET.
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WRLC());
                SQL.Append(" SET MakerActiveYN = @strADFlag , IsVerify = 'N'");

                SQL.AppendLine("WHERE ID = @intID ");

                oParams[0] = oConn.GetINParameter("@strADFlag", strADFlag, DbType.String);
                // The integer ID is sent as a string-typed parameter.
                oParams[1] = oConn.GetINParameter("@intID", intID.ToString(), DbType.String);

                if (oConn == null)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DefinitionDBName);
                }

                if (oConn.ExecuteSQL(SQL.ToString(), oParams))
                {
                    return true;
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
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Creates a new instance on every call and stores it in _Instance, so two calls never
        /// return the same object.
        /// </summary>
        internal static DB_AssetDef GetInstance()
        {
            try
            {
                _Instance = new DB_AssetDef();
            }
            catch (Exception exc)
            {
                throw exc;
            }

            return _Instance;
        }

        /// <summary>
        /// Reports whether a table with the given name has a column with the given name, by joining
        /// the SQL Server SysColumns and SysObjects catalog views on ID in the common database. It
        /// always replaces oConn with a new common-database accessor and does not clear it
        /// afterwards, so later calls on this instance reuse that accessor.
        /// </summary>
        internal bool DB_IsColumnExists(string strTblName, string strFieldName)
        {
            string strQuery = "";
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            DataTable Dt = null;

            try
            {
                strQuery = "SELECT SC.[NAME] [COLUMN_NAME] FROM SysColumns SC WITH (NOLOCK), ";
                strQuery += " SysObjects SO WITH (NOLOCK)";
                strQuery += " WHERE SC.[ID] = SO.[ID]";
                strQuery += " AND SO.[NAME] = @strTblName ";
                strQuery += " AND SC.[NAME] = @strFieldName ";

                string strRetVal = string.Empty;
                oParams[0] = oConn.GetINParameter("@strTblName", strTblName, DbType.String);
                oParams[1] = oConn.GetINParameter("@strFieldName", strFieldName, DbType.String);

                Dt = this.oConn.GetDataTable(strQuery, oParams);
                if (Dt.Rows.Count > 0)
                {
                    // The first returned name is compared with the requested one after trimming
                    // and upper-casing, so the check ignores case and surrounding spaces.
                    if (Dt.Rows[0][0].ToString().Trim().ToUpper() == strFieldName.ToUpper().Trim())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                SQL = null;
                if (Dt != null)
                {
                    Dt.Dispose();
                }
            }
        }


        /// <summary>
        /// Same column-existence check as DB_IsColumnExists. The difference is that its finally
        /// block clears oConn, so the next call on this instance fetches a new accessor.
        /// </summary>
        internal bool DB_IsColumnExists_FixSptRateUSD(string strTblName, string strFieldName)
        {
            string strQuery = "";
            oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
            IDbDataParameter[] oParams = new IDbDataParameter[2];
            DataTable Dt = null;

            try
            {
                strQuery = "SELECT SC.[NAME] [COLUMN_NAME] FROM SysColumns SC WITH (NOLOCK), ";
                strQuery += " SysObjects SO WITH (NOLOCK)";
                strQuery += " WHERE SC.[ID] = SO.[ID]";
                strQuery += " AND SO.[NAME] = @strTblName ";
                strQuery += " AND SC.[NAME] = @strFieldName";

                string strRetVal = string.Empty;
                oParams[0] = oConn.GetINParameter("@strTblName", strTblName, DbType.String);
                oParams[1] = oConn.GetINParameter("@strFieldName", strFieldName, DbType.String);
                Dt = this.oConn.GetDataTable(strQuery, oParams);
                if (Dt.Rows.Count > 0)
                {
                    // A false result here needs a row whose name differs after trimming and
                    // upper-casing; when no rows are returned, false comes from the outer else
                    // instead.
                    if (Dt.Rows[0][0].ToString().Trim().ToUpper() == strFieldName.ToUpper().Trim())
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception exc)
            {
                throw exc;
            }
            finally
            {
                oConn = null;
                strQuery = null;
                if (Dt != null)
                {
                    Dt.Dispose();
                }
            }
        }

    }
}

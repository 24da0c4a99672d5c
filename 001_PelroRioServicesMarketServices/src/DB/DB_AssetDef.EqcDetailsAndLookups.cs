/*
 * Reads, filters and updates asset definitions in the definition database's AssetDef table, passes
 * activation changes on to Crossdef pairs, and returns code lists from the common database's
 * Common_Data table. Most methods build SQL text in the shared SQL or sql StringBuilder field.
 * They get a database accessor into the shared oConn field only when it is null, run the
 * statement, and set oConn back to null in their finally block, so the next call starts with a new
 * accessor. Configuration strings from the caller decide which optional columns are selected and,
 * in maker-checker mode, which verification states are listed. The two AssetDef listing methods
 * return null instead of an empty table.
 */
using System;
using System.Data;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using Microsoft.VisualBasic;

namespace PelroRio.Services.MarketServices.DB
{
    partial class DB_AssetDef
    {

        public bool FH_Mon = true;
        public bool FH_Tue = true;
        public bool FH_Wed = true;
        public bool FH_Thr = true;
        private static string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType = string.Empty;

        /// <summary>
        /// Get AssetDefLists
        /// </summary>
        /// <returns>DataTable</returns>
        /// <remarks></remarks>
        internal DataTable DB_GetAllAssetDeatils_EQC(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData)
        {
            DataTable DT_AssetDeatils = new DataTable("AssetDeatils");
            try
            {

                SQL = new StringBuilder();
                // A new accessor for the definition database is built only when none is held;
                // since every finally block in this class clears oConn, a call made after another
                // method of this class finds it null and builds one.
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                }
                // The CASE turns ActivationFlag 0 into 'N' and 1 into 'Y'; any other value,
                // including NULL, becomes NULL because there is no ELSE. The stored displaycolor
                // column is returned further on as displaycolor1, while displaycolor itself is
                // always an empty string.
                SQL.AppendLine("Select ID ,Code,LongName,QuotedAgainst, ");
                SQL.AppendLine(" TypeMarket,TypeAsset ,DecimalAmount,DecimalRate,SettlementMode,QuoteType, ");
                SQL.AppendLine(" AlternateIdentifierAlias,lotSize,Unit,case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' ");
                SQL.AppendLine(" end ActivationFlag, '' as displaycolor " );
                // Only the first character of the trimmed, upper-cased flag is tested, so "Y",
                // "yes" and "Yx" all select the real NEWLY_Listed_YN column; otherwise an empty
                // placeholder with the same name keeps the column set of the result unchanged.
                if ((Strings.Left(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.Trim().ToUpper(), 1) == "Y"))
                {
                    SQL.AppendLine(",NEWLY_Listed_YN");
                }
                else
                {
                    SQL.AppendLine(" ,'' as NEWLY_Listed_YN");
                }


                // Maker-checker mode is on only for the exact strings "Y" or "YES", compared
                // case-sensitively, unlike the other flag checks here, which upper-case their
                // input first.
                if (StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES")
                {
                    // Bloomberg_Code needs the whole trimmed, upper-cased flag to equal "Y" or
                    // "YES", which is stricter than the first-character test above; with the flag
                    // "Yx", NEWLY_Listed_YN is real but Bloomberg_Code is an empty placeholder.
                    if (_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim() == "Y" | _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim() == "YES")
                    {
                        SQL.AppendLine(" ,Bloomberg_Code");
                    }
                    else
                    {
                        SQL.AppendLine(" ,'' as Bloomberg_Code");
                    }
                    // strUseNDFField is upper-cased but not trimmed, so " Y" with a leading space
                    // leaves AD_NDF_YN as an empty placeholder.
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        SQL.AppendLine(" ,AD_NDF_YN");
                    }
                    else
                    {
                        SQL.AppendLine(" ,'' as AD_NDF_YN");
                    }

                    // Only this branch selects IsVerify, Verified_By, Verified_At (converted to
                    // DATETIME) and IsPending, so callers reading those columns need maker-checker
                    // mode on.
                    SQL.AppendLine(",displaycolor as displaycolor1,IsVerify,Verified_By, CONVERT(DATETIME, Verified_At) as Verified_At,IsPending FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                }
                else
                {
                    // Same optional-column choices as the maker-checker branch, without the
                    // verification columns.
                    if (_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim() == "Y" | _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim() == "YES")
                    {
                        SQL.AppendLine(" ,Bloomberg_Code");
                    }
                    else
                    {
                        SQL.AppendLine(" ,'' as Bloomberg_Code");
                    }
                    if (strUseNDFField.ToString().ToUpper() == "Y" | strUseNDFField.ToString().ToUpper() == "YES")
                    {
                        SQL.AppendLine(" ,AD_NDF_YN");
                    }
                    else
                    {
                        SQL.AppendLine(" ,'' as AD_NDF_YN");
                    }

                    SQL.AppendLine(",displaycolor as displaycolor1  FROM ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").AppendLine(DB_Com_Methods.WRLC());
                }


                // Maker mode (isMakerModeON equal to "MAKER" in any case) lists every row. Any
                // other mode filters on StrViewData: "Verified" gives IsVerify='Y', "Unverified"
                // gives 'N' or NULL, and "ALL" in any case gives Y, N or NULL. "Verified" and
                // "Unverified" are matched case-sensitively, and any other value adds no WHERE at
                // all.
                if (StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES")
                {
                    if (isMakerModeON.ToUpper() == "MAKER")
                    {
                        SQL.AppendLine(" ORDER BY Code ASC  ");
                    }
                    else
                    {

                        if (StrViewData == "Verified")
                        {
                            SQL.AppendLine(" where IsVerify='Y'  ");
                        }
                        else if (StrViewData == "Unverified")
                        {
                            SQL.AppendLine(" where (IsVerify ='N' or IsVerify is null )  ");
                        }
                        else if (StrViewData.ToUpper() == "ALL")
                        {
                            // Rows whose IsVerify holds a value other than Y, N or NULL are left
                            // out even under "ALL".
                            SQL.AppendLine(" where (IsVerify ='Y' or IsVerify ='N' or IsVerify is null ) ");
                        }
                        SQL.AppendLine(" ORDER BY Code ASC  ");
                    }
                }
                else
                {
                    SQL.AppendLine(" ORDER BY Code ASC  ");
                }


                // When no rows match, the method returns null rather than an empty table, so
                // callers must test for null.
                DT_AssetDeatils = oConn.GetDataTable(SQL.ToString());
                if (DT_AssetDeatils.Rows.Count > 0)
                {
                    return DT_AssetDeatils;
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
                if ((DT_AssetDeatils != null))
                {
                    DT_AssetDeatils.Dispose();
                }
            }
        }


        /// <summary>
        /// Lists AssetDef rows whose Code contains the given text, narrowed by market type, asset
        /// type and activation flags, with optional columns chosen as in the unfiltered listing.
        /// Returns null when nothing matches.
        /// </summary>
        internal DataTable DB_GetAssetDeatilsWithFilter_EQC(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData)
        {
            DataTable DT_AssetDetailsFilter = new DataTable("AssetDetailsFilter");
            try
            {
                var parameters = new IDbDataParameter[5];
                SQL = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                }
                SQL.Append("Select ID ,Code,LongName,QuotedAgainst, ");
                SQL.Append(" TypeMarket,TypeAsset ,DecimalAmount,DecimalRate,SettlementMode,QuoteType, ");
                SQL.Append(" AlternateIdentifierAlias,lotSize,Unit,case when ActivationFlag=0 then 'N' when  ActivationFlag=1 then 'Y' ");
                // Unlike the unfiltered listing, the verification columns are selected in every
                // mode, and Verified_At is returned without conversion.
                SQL.Append("end ActivationFlag, '' as displaycolor,isVerify,Verified_At,Verified_By,IsPending ");
                // Bloomberg_Code is chosen here by the first character of the flag ("Yx" counts),
                // where the unfiltered listing requires exactly "Y" or "YES".
                if ((Strings.Left(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType.ToUpper().Trim(), 1) == "Y"))
                {
                    SQL.Append(",Bloomberg_Code");
                }
                else
                {
                    SQL.Append(",'' as Bloomberg_Code ");
                }
                // NEWLY_Listed_YN depends on ShowExtraFieldforChineasesupport here, rather than on
                // the additional-fields flag that controls it in the unfiltered listing.
                if ((Strings.Left(ShowExtraFieldforChineasesupport.ToUpper(), 1) == "Y"))
                {
                    SQL.Append(",NEWLY_Listed_YN");
                }
                else
                {
                    SQL.Append(",'' as NEWLY_Listed_YN");
                }
                if ((Strings.Left(strUseNDFField.ToString().ToUpper(), 1) == "Y"))
                {
                    SQL.Append(",AD_NDF_YN");
                }
                else
                {
                    SQL.Append(", '' as AD_NDF_YN");
                }
                // The stored displaycolor is again returned as displaycolor1, beside the empty
                // displaycolor column.
                SQL.Append(",displaycolor as displaycolor1 ");
                SQL.Append("From " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef with(Nolock)  ");
                SQL.Append(" Where ");
                // strActiveFlag is normalised into a comma-separated integer list before it is
                // spliced into the IN clause; a non-numeric entry throws at this point, before any
                // query runs.
                string strActiveFlagList = ToActivationFlagList(strActiveFlag);
                
                // The four branches cover every combination of the two "ALL" tests, so WHERE is
                // always followed by a condition. "ALL" is compared case-sensitively; for example,
                // MarketType "FX" with AssetType "ALL" takes the third branch and filters on
                // TypeMarket only.
                if (MarketType == "ALL" & AssetType == "ALL")
                {
                    SQL.Append("Code LIKE  @Code " +
                        " AND ActivationFlag in (" + strActiveFlagList + ") ");
                }
                else if (MarketType != "ALL" & AssetType != "ALL")
                {
                    SQL.Append("Code LIKE  @Code " +
                       " AND TypeMarket = @MarketType AND TypeAsset = @AssetType" +
                       " AND ActivationFlag in (" + strActiveFlagList + ") ");
                }
                else if ((MarketType != "ALL"))
                {
                    SQL.Append("Code LIKE  @Code " +
                      " AND TypeMarket = @MarketType AND ActivationFlag in (" + strActiveFlagList + ") ");
                }
                else if ((AssetType != "ALL"))
                {
                    SQL.Append("Code LIKE  @Code " +
                      " AND TypeAsset = @AssetType AND ActivationFlag in (" + strActiveFlagList + ") ");
                }

                // Code is wrapped in % on both sides, so "EUR" matches "EURUSD" and "XEUR". An
                // empty or null Code becomes "%%" and matches every non-null code, and any % or _
                // inside Code also acts as a LIKE wildcard.
                parameters[0] = oConn.GetINParameter("@Code", "%" + Code + "%", DbType.String);
                parameters[1] = oConn.GetINParameter("@strActiveFlag", strActiveFlag, DbType.String);
                parameters[2] = oConn.GetINParameter("@MarketType", MarketType, DbType.String);
                parameters[3] = oConn.GetINParameter("@AssetType", AssetType, DbType.String);

                // With maker-checker off, no ORDER BY is added. With it on, the AND clauses extend
                // the WHERE built above and ORDER BY follows them. An unrecognised StrViewData,
                // including "Unverified", falls into the last branch and lists unverified rows,
                // whereas the unfiltered listing adds no filter for unknown values.
                if (StrUseMakerCheckerInAssetDef == "Y" || StrUseMakerCheckerInAssetDef == "YES")
                {
                    if (isMakerModeON.ToUpper() == "MAKER")
                    {
                        SQL.AppendLine(" ORDER BY Code ASC  ");
                    }
                    else
                    {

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
                            SQL.AppendLine(" AND (IsVerify ='N' or IsVerify is null)   ");
                        }
                        SQL.AppendLine(" ORDER BY Code ASC  ");
                    }
                }
                // The same null-for-no-rows rule applies as in the unfiltered listing.
                DT_AssetDetailsFilter = oConn.GetDataTable(SQL.ToString(), parameters);
                if (DT_AssetDetailsFilter.Rows.Count > 0)
                {
                    return DT_AssetDetailsFilter;
                }
                else
                {
                    return null;
                }

            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
                if ((DT_AssetDetailsFilter != null))
                {
                    DT_AssetDetailsFilter.Dispose();
                }
            }
        }

        /// <summary>
        /// Normalises a list such as "'0', '1'" to "0,1". Each comma-separated piece is trimmed of
        /// whitespace and surrounding single quotes, parsed as an invariant-culture integer and
        /// written back. "+1" becomes "1" and "-1" stays "-1". An empty piece, including an empty
        /// strActiveFlag, or non-numeric text throws FormatException, and a value beyond Int32
        /// throws OverflowException.
        /// </summary>
        private static string ToActivationFlagList(string strActiveFlag)
        {
            string[] parts = strActiveFlag.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = int.Parse(parts[i].Trim().Trim('\''), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Activate Or DeActivate AssetDef
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks></remarks>
        internal bool DB_ActivateDeactivateAssetDef_New(Int32 intID, string strADFlag, string strStanderdPair, string strReversePair)
        {
            // Sets ActivationFlag on one AssetDef row chosen by ID and then, only when that update
            // succeeds, sets the same flag on the Crossdef rows whose codes equal the standard and
            // reverse pair arguments.
            try
            {
                var parameters = new IDbDataParameter[4];
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                }
                SQL = new StringBuilder();
            
                // Only "D", compared case-sensitively, deactivates with 0; any other value,
                // including "d" or null, activates with 1.
                if (strADFlag == "D") 
                {
                    strADFlag = "0";
                }
                else
                {
                    strADFlag = "1";
                }
                SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..AssetDef ").Append(DB_Com_Methods.WRLC());
                SQL.AppendLine("SET ActivationFlag = @ADFlag");
                SQL.AppendLine("WHERE ID = @ID");


                parameters[0] = oConn.GetINParameter("@ID", intID.ToString(), DbType.String);
                parameters[1] = oConn.GetINParameter("@ADFlag", strADFlag.ToString(), DbType.String);
                // A null pair argument throws NullReferenceException on ToString() here, before
                // any statement runs.
                parameters[2] = oConn.GetINParameter("@StanderdPair", strStanderdPair.ToString(), DbType.String);
                parameters[3] = oConn.GetINParameter("@ReversePair", strReversePair.ToString(), DbType.String);


                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                }
                // The results of the two Crossdef updates are not tested, so once the AssetDef
                // update succeeds the method returns true even if neither pair code exists in
                // Crossdef.
                if (oConn.ExecuteSQL(SQL.ToString(), parameters))
                {
                    // Each Crossdef statement gets its own builder and its own parameter array,
                    // with @ADFlag created again for it.
                    SQL = new StringBuilder();
                    IDbDataParameter[] parameters_Standered = new System.Data.IDbDataParameter[2];
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Crossdef ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("SET ActivationFlag = @ADFlag");
                    SQL.AppendLine("WHERE Code =@StanderdPair");
                    parameters_Standered[0] = oConn.GetINParameter("@ADFlag", strADFlag.ToString(), DbType.String);
                    parameters_Standered[1] = oConn.GetINParameter("@StanderdPair", strStanderdPair.ToString(), DbType.String);
                    oConn.ExecuteSQL(SQL.ToString(), parameters_Standered);

                    SQL = new StringBuilder();
                    IDbDataParameter[] parameters_Reverse = new System.Data.IDbDataParameter[2];
                    SQL.AppendLine(" Update ").Append(PELRORIO_DBN.Instance().DefinitionDBName).Append("..Crossdef ").Append(DB_Com_Methods.WRLC());
                    SQL.AppendLine("SET ActivationFlag =@ADFlag");
                    SQL.AppendLine("WHERE Code =@ReversePair");
                    parameters_Reverse[0] = oConn.GetINParameter("@ADFlag", strADFlag.ToString(), DbType.String);
                    parameters_Reverse[1] = oConn.GetINParameter("@ReversePair", strReversePair.ToString(), DbType.String);
                    oConn.ExecuteSQL(SQL.ToString(), parameters_Reverse);
                    return true;

                }
                 else
                    return false;
            }
            catch (System.Exception ex)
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
        /// Get getSector
        /// </summary>
        /// <returns>DataTable</returns>
        /// <remarks></remarks>
        public DataTable DB_getSector()
        {

            // Reads the Asset_Sector_code entries of Common_Data, each paired with a constant
            // Value of 1 and sorted by code. When the accessor has to be created, it targets the
            // common database rather than the definition database. An empty result comes back as
            // an empty table, not null.
            DataTable DT_AssetDetails = null;
            try
            {

                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                sql.Append(" select Data_Value as Code ,1 as [Value] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                sql.Append(" where Data_Type = 'Asset_Sector_code' order by Code ASC");

                DT_AssetDetails = oConn.GetDataTable(sql.ToString());
                return DT_AssetDetails;
            }
            catch (Exception ex)
            {
                // Failures are rethrown with the method name prefixed to the message, and the
                // original exception is kept as the inner exception.
                throw new Exception("Error occurred at getSector :" + ex.Message, ex);

            }
            finally
            {
                if ((DT_AssetDetails != null))
                {
                    DT_AssetDetails.Dispose();
                }
                oConn = null;
                sql = null;

            }
        }

        /// <summary>
        /// Get getBNMPurposeCode
        /// </summary>
        /// <returns>DataTable</returns>
        /// <remarks></remarks>
        public DataTable DB_getBNMPurposeCode()
        {

            // Same shape as DB_getSector, reading the BNM_Purpose_Code entries instead.
            DataTable DT_AssetDetails = null;
            try
            {

                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                sql.Append(" select Data_Value as Code ,1 as [Value] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                sql.Append(" where Data_Type = 'BNM_Purpose_Code' order by Code ASC");

                DT_AssetDetails = oConn.GetDataTable(sql.ToString());
                return DT_AssetDetails;
            }
            catch (Exception ex)
            {
                throw new Exception("Error occurred at DB_getBNMPurposeCode :" + ex.Message, ex);

            }
            finally
            {
                if ((DT_AssetDetails != null))
                {
                    DT_AssetDetails.Dispose();
                }
                oConn = null;
                sql = null;

            }
        }

       
        /// <summary>
        /// Save Or Update AssetDef
        /// </summary>
        /// <returns>bool</returns>
        /// <remarks></remarks>
        internal bool DB_UpdateAssetDefDetails(PelroRio.Services.MarketServices.DataContract.DCAssetDef_Temp_EQC[] IUdt_AssetDef)
        {
            // Updates each AssetDef row in the array in turn. blnReturn is overwritten for every
            // row, so the value returned is that of the last row; an empty array returns false
            // without opening an accessor.
            string strSQL_Asset = "";
            bool blnReturn = false;
            var parameters_Asset = new IDbDataParameter[20];
            int intLoopIndex = 0;
            try
            {
                for (intLoopIndex = 0; intLoopIndex <= IUdt_AssetDef.Length - 1; intLoopIndex++)
                {
                    PelroRio.Services.MarketServices.DataContract.DCAssetDef_Temp_EQC Udt_AssetDef = IUdt_AssetDef[intLoopIndex];

                    // The accessor and its transaction are created together, only while oConn is
                    // null, which is on the first row of a call; later rows reuse the same
                    // accessor without another BeginTransaction call.
                    if (oConn == null)
                    {
                        oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                        oConn.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.DoNothing);
                    }
                    strSQL_Asset = "";
					
                    strSQL_Asset = "UPDATE " + PELRORIO_DBN.Instance().DefinitionDBName + "..AssetDef " + DB_Com_Methods.WRLC() + "\r";
                    strSQL_Asset += " SET LongName=@LongName";
                    strSQL_Asset += ", QuotedAgainst= @QuotedAgainst";
                    strSQL_Asset += ", DecimalAmount= @DecimalAmount";
                    strSQL_Asset += ", DecimalRate= @DecimalRate";
                    strSQL_Asset += ", YearBasisShortTerm= @YearBasisShortTerm";
                    strSQL_Asset += ", YearBasisLongTerm= @YearBasisLongTerm";
                    strSQL_Asset += ", TypeMarket= @TypeMarket";
                    strSQL_Asset += ", TypeAsset= @TypeAsset";
                    strSQL_Asset += ", QuoteType= @QuoteType";
                    strSQL_Asset += ", AD_NDF_YN= @NDF";
                    strSQL_Asset += ", RateInterpolationBasis= @RateInterpolationBasis";
                    strSQL_Asset += ", ActivationFlag= @ActivationFlag";
                    strSQL_Asset += ", Misc1= @Misc1";
                    // GCC and BuddyCurrency are added to SET only where DB_IsColumnExists returns
                    // true for Assetdef; their parameters are still created below for every row.
                    if (DB_IsColumnExists("Assetdef", "GCC"))
                    {
                        strSQL_Asset += ", GCC=@GCC";

                    }
                    if (DB_IsColumnExists("Assetdef", "BuddyCurrency"))
                    {
                        strSQL_Asset += ", BuddyCurrency=@BuddyCurrency";

                    }

                    //****************     START AssetDef Temp  ***********************

                    if (oConn == null)
                    {
                        oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);


                        oConn.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.DoNothing);
                    }
                    //****************     END AssetDef Temp  ***********************

                    parameters_Asset[0] = oConn.GetINParameter("@LongName", (Udt_AssetDef.LongName == null ? "" : Udt_AssetDef.LongName), DbType.String);
                    // Null text fields are sent as empty strings. Numeric and other fields are
                    // sent as their ToString() text with DbType.String, leaving conversion to the
                    // database.
                    parameters_Asset[1] = oConn.GetINParameter("@QuotedAgainst", (Udt_AssetDef.QuotedAgainst == null ? "" : Udt_AssetDef.QuotedAgainst), DbType.String);
                    parameters_Asset[2] = oConn.GetINParameter("@DecimalAmount", Udt_AssetDef.DecimalAmount.ToString(), DbType.String);
                    parameters_Asset[3] = oConn.GetINParameter("@DecimalRate", Udt_AssetDef.DecimalRate.ToString(), DbType.String);
                    parameters_Asset[4] = oConn.GetINParameter("@YearBasisShortTerm", Udt_AssetDef.YearBasisShortTerm.ToString(), DbType.String);
                    parameters_Asset[5] = oConn.GetINParameter("@YearBasisLongTerm", Udt_AssetDef.YearBasisLongTerm.ToString(), DbType.String);
                    parameters_Asset[6] = oConn.GetINParameter("@TypeMarket", (Udt_AssetDef.TypeMarket == null ? "" : Udt_AssetDef.TypeMarket), DbType.String);
                    parameters_Asset[7] = oConn.GetINParameter("@TypeAsset", (Udt_AssetDef.TypeAsset == null ? "" : Udt_AssetDef.TypeAsset), DbType.String);
                    parameters_Asset[8] = oConn.GetINParameter("@ActivationFlag", Udt_AssetDef.ActivationFlag.ToString(), DbType.String);
                    parameters_Asset[9] = oConn.GetINParameter("@ID", Udt_AssetDef.ID.ToString(), DbType.String);
                    parameters_Asset[10] = oConn.GetINParameter("@Code", (Udt_AssetDef.Code == null ? "" : Udt_AssetDef.Code.ToString()), DbType.String);
                    parameters_Asset[11] = oConn.GetINParameter("@QuoteType", (Udt_AssetDef.QuoteType == null ? "" : Udt_AssetDef.QuoteType), DbType.String);
                    parameters_Asset[12] = oConn.GetINParameter("@NDF", (Udt_AssetDef.NDF == null ? "" : Udt_AssetDef.NDF), DbType.String);
                    parameters_Asset[13] = oConn.GetINParameter("@RateInterpolationBasis", (Udt_AssetDef.RateInterpolationBasis == null ? "" : Udt_AssetDef.RateInterpolationBasis), DbType.String);
                    parameters_Asset[14] = oConn.GetINParameter("@Misc1", Udt_AssetDef.Misc1.ToString(), DbType.String);//for LOAD BALANCE
                    parameters_Asset[15] = oConn.GetINParameter("@GCC", Udt_AssetDef.GCC.ToString(), DbType.String);
                    parameters_Asset[16] = oConn.GetINParameter("@BuddyCurrency", Udt_AssetDef.BuddyCurrency.ToString(), DbType.String);
                    // The row must match both ID and Code, and Code is not in the SET list, so
                    // this method cannot change an asset's code.
                    strSQL_Asset += " WHERE\r";
                    strSQL_Asset += " ID=@ID";
                    strSQL_Asset += " AND Code=@Code";

                    // START AssetDef Temp

                    if (oConn == null)
                    {
                        oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                        oConn.BeginTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.DoNothing);
                    }

                    // END AssetDef Temp
                    if (oConn.ExecuteSQL(strSQL_Asset, parameters_Asset))
                    {
                        // Each row's statement is committed or rolled back on its own result
                        // before the next row is processed.
                        oConn.CommitTransaction(PelroRio.SVCLib.Core.DB.OnErrorAction.DoNothing, true); 
                        blnReturn = true;
                    }
                    else
                    {
                        oConn.RollBackTransaction(true);
                        blnReturn = false;
                    }
                }

                return blnReturn;
            }
            catch (System.Exception ex)
            {
                // On any exception the transaction is rolled back and the error is rethrown with a
                // prefixed message and the original exception as inner exception.
                oConn.RollBackTransaction(true);
                oConn = null;
                throw new System.Exception("Error occurred at DB_InsertUpdate_AssetDef :" + ex.Message, ex);
            }
            finally
            {
                oConn = null;
                strSQL_Asset = null;
            }
        }

        /// <summary>
        /// Get All NewAssetDef
        /// </summary>
        /// <returns>DataTable</returns>
        /// <remarks></remarks>
        public DataTable DB_GetCurrencyOrAsset()
        {
            try
            {
                // A new definition-database accessor is always created here, replacing any held in
                // oConn. The local SQL builder hides the shared SQL field, so that field stays
                // untouched.
                oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.DefinitionDBName);
                StringBuilder SQL = new StringBuilder();
                // Returns only codes whose typemarket and typeasset are both 'FX', sorted by code;
                // an empty result comes back as an empty table.
                SQL.AppendLine("SELECT code FROM "+PELRORIO_DBN.Instance().DefinitionDBName+"..assetdef with(nolock) " +
                    " WHERE  typemarket='FX' AND typeasset='FX' ");
                SQL.AppendLine(" ORDER BY code ");

                return oConn.GetDataTable(SQL.ToString());
            }
            catch (System.Exception ex)
            {
                oConn = null;
                throw new System.Exception(ex.Message.ToString());
            }
            finally
            {
                oConn = null;
            }
        }
        /// <summary>
        /// Get Gulf currency typr list
        /// </summary>
        /// <returns>DataTable</returns>
        /// <remarks></remarks>
        public DataTable DB_GetGulfCurrencyType()
        {

            // Same shape as DB_getSector, reading the GulfCurrencyType_Class entries of
            // Common_Data.
            DataTable DT_AssetDetails = null;
            try
            {

                sql = new StringBuilder();
                if (oConn == null)
                {
                    oConn = PelroRio.SVCLib.Core.DB.PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(PelroRio.SVCLib.Core.DB.DBN.CommonDBName);
                }

                sql.Append(" select Data_Value as Code ,1 as [Value] FROM " + PELRORIO_DBN.Instance().CommonDBName + "..Common_Data ");
                sql.Append(" where Data_Type = 'GulfCurrencyType_Class' order by Code ASC");

                DT_AssetDetails = oConn.GetDataTable(sql.ToString());
                return DT_AssetDetails;
            }
            catch (Exception ex)
            {
                // The method name is prefixed to the message, and the original exception is kept
                // as the inner exception.
                throw new Exception("Error occurred at DB_GetGulfCurrencyType :" + ex.Message, ex);

            }
            finally
            {
                if ((DT_AssetDetails != null))
                {
                    DT_AssetDetails.Dispose();
                }
                oConn = null;
                sql = null;

            }
        }
       

    }
}

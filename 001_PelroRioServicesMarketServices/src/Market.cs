/*
 * Exposes market and asset reference data to service callers by forwarding each request to a
 * data-layer object obtained through GetInstance() (mostly DB_AssetDef, plus DB_YieldCurve and
 * DB_PelroRioCalenderFunction). Read methods take the DataTable that comes back and map its rows
 * to contract objects with the ToList<T> extension, then turn the list into an array. Most reads
 * return null for a null or empty table, so callers must check for null rather than for a
 * zero-length array. Write and existence-check methods return the data layer's bool or long
 * unchanged. Every method catches any exception and rethrows it as a PelroRioServiceException
 * built from the caught one, so callers see one exception type.
 */
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.MarketServices.DB;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.SVCLib.Core.Util;

using System;
using System.Data;
using System.Linq;

namespace PelroRio.Services.MarketServices
{
    public partial class Market : IMarket
    {
        /// <summary>
        /// Stays null until InitializeLogger runs; the constructor calls it, so every Market
        /// instance has a logger before any method runs. Of the methods here, only
        /// GetCurrencyOrAsset writes to it.
        /// </summary>
        Logger oLogger = null;
        DB_OptionSpread objDbOptionSpread;
        DB_SalesSpread objDbSalesSpread;
        DB_YieldCurveEXE objDBYieldCurve;
        DataContract.DCPairCrossesReq obj = new DataContract.DCPairCrossesReq();

        /// <summary>
        /// The constructor does nothing except set up the logger, using the default login id of
        /// InitializeLogger.
        /// </summary>
        public Market()
        {
            InitializeLogger();
        }
        /// <summary>
        /// LoginId defaults to "AUTO" when no id is passed. The logger is built from the LOG
        /// section of the INI settings returned by PELRORIO_INI_READER.Instance().
        /// </summary>
        private void InitializeLogger(string LoginId = "AUTO")
        {
            // The null guard makes a second call a no-op, so an existing logger is never replaced,
            // even one created under a different login id.
            if (oLogger == null)
            {
                try
                {
                    // Path.GetDirectoryName keeps only the folder of the configured
                    // ServiceLogPath, so the setting is read as a file path. For example,
                    // "logs/service.log" gives "logs". LogLevel falls back to "DEBUG" and
                    // WriteLogFileFormat to "EXTERNAL" when the keys are absent.
                    oLogger = new Logger(LoginId, "FIXEDLENGTH", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", "DEBUG"), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", "EXTERNAL"));
                }
                catch (Exception ex)
                {
                    // If building the configured logger throws, a second logger is built with an
                    // empty login id, a fixed "DEBUG" level and the "INTERNAL" format. This
                    // fallback still reads ServiceLogPath, so an exception raised by that read is
                    // not caught here and leaves the constructor.
                    oLogger = new Logger("", "FIXEDLENGTH", "", System.IO.Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")), false, "DEBUG", "INTERNAL");
                }
            }
        }

        /// <summary>
        /// Returns null when the table has no rows, and a populated array otherwise.
        /// </summary>
        public DCGetAssetDeatils[] GetAssetDeatils()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetAssetDeatils();
                // This method reads Rows without checking the table for null first. A null table
                // therefore raises an exception, which the catch block below wraps like any other.
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DCGetAssetDeatils>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Wrapping in PelroRioServiceException means data-layer and mapping errors reach
                // callers as one service exception type instead of their raw types.
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The three string flags go to DB_GetAllAssetDeatils unchanged and in the same order.
        /// Nothing here reads or checks them.
        /// </summary>
        public DCGetAllAssetDeatils[] GetAllAssetDeatils_AssetDef(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetAllAssetDeatils(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, ShowExtraFieldforChineasesupport, strUseNDFField);
                // A null table and a table with zero rows both end in a null result, so the caller
                // cannot tell the two cases apart.
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DCGetAllAssetDeatils>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Maps the rows into CVPair contract objects. The result is null when the table is null or
        /// empty.
        /// </summary>
        public DataContracts.CVP.CVPair[] GetNoteExchange_AssetDef()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetNoteExchange();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// All eight arguments go to DB_GetAssetDeatilsWithFilter unchanged and in the same order.
        /// Any filtering on market type, asset type, active flag or code happens in the data layer;
        /// this method only maps the rows it gets back.
        /// </summary>
        public DCGetAssetDeatilsWithFilter[] GetAssetDeatilsWithFilter_AssetDef(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string AssetDef_ShowAdditionalFieldsforSI)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetAssetDeatilsWithFilter(MarketType, AssetType, strActiveFlag, Code, _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, ShowExtraFieldforChineasesupport, strUseNDFField, AssetDef_ShowAdditionalFieldsforSI);
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DCGetAssetDeatilsWithFilter>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Despite the DB_ prefix this is a service method. It reads the table for StrEntityID
        /// through DB_AssetDef and returns null when there are no rows.
        /// </summary>
        public DataContracts.CVP.CVPair[] DB_GetVolTheme(string StrEntityID)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetVolTheme(StrEntityID);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This read uses DB_YieldCurve instead of DB_AssetDef. As in the asset reads, an empty
        /// table for StrCurrency gives null.
        /// </summary>
        public DataContracts.CVP.CVPair[] DB_GetDacimalRatePlacesSwap(string StrCurrency)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_YieldCurve.GetInstance().DB_GetDacimalRatePlacesSwap(StrCurrency);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The data-layer method is named DB_GetDacimalRatePlacesYield while the service method is
        /// spelled GetDecimalRatePlacesYield. A rename on either side must keep this call in step.
        /// </summary>
        public DataContracts.CVP.CVPair[] GetDecimalRatePlacesYield(string StrCurrency)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_YieldCurve.GetInstance().DB_GetDacimalRatePlacesYield(StrCurrency);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the data layer's bool for the activate or deactivate call on record intID.
        /// Compare ActivateDeactivateAssetDef below: it takes the same arguments but calls
        /// DB_ActivateDeactivateAssetDef_New.
        /// </summary>
        public bool DB_ActivateDeactivateAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_ActivateDeactivateAssetDef(intID, strADFlag, strStanderdPair, strReversePair);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The five IsValueExist methods pass the same five strings to their same-named DB_AssetDef
        /// methods and return the bool untouched. This one and the next two take an
        /// I_strFieldIdValue argument.
        /// </summary>
        public bool IsValueExistForAliasRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue)
        {
            try
            {
                return DB_AssetDef.GetInstance().IsValueExistForAliasRatesDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strFieldIdValue);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Uses the same five arguments as IsValueExistForAliasRatesDBName but calls the DCD
        /// variant in the data layer.
        /// </summary>
        public bool IsValueExistForAliasDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue)
        {
            try
            {
                return DB_AssetDef.GetInstance().IsValueExistForAliasDCDDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strFieldIdValue);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Uses the same five arguments as IsValueExistForAliasRatesDBName but calls the Definition
        /// variant in the data layer.
        /// </summary>
        public bool IsValueExistForAliasDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue)
        {
            try
            {
                return DB_AssetDef.GetInstance().IsValueExistForAliasDefinitionDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strFieldIdValue);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Unlike the alias checks above, this check and the next take a where-condition string
        /// (I_strWhereCond) in place of an id value. The string goes through unchanged.
        /// </summary>
        public bool IsValueExistDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond)
        {
            try
            {
                return DB_AssetDef.GetInstance().IsValueExistDefinitionDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strWhereCond);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same arguments as IsValueExistDefinitionDBName, but calls the rates variant in the data
        /// layer.
        /// </summary>
        public bool IsValueExistRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond)
        {
            try
            {
                return DB_AssetDef.GetInstance().IsValueExistRatesDBName(I_strDBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strWhereCond);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the data layer's answer for whether strFieldName exists in strTblName.
        /// </summary>
        public bool GetIsColumnExists_AssetDef(string strTblName, string strFieldName)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_IsColumnExists(strTblName, strFieldName);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes the same arguments as GetIsColumnExists_AssetDef but calls
        /// DB_IsColumnExists_FixSptRateUSD, so the two may check different stores.
        /// </summary>
        public bool GetIsColumnExists_FixSptRateUSD(string strTblName, string strFieldName)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_IsColumnExists_FixSptRateUSD(strTblName, strFieldName);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the flags, the insert/update type, the DCAssetDef_Temp_EQC record and the user id
        /// to DB_InsertUpdateAssetDefDetails. Which of insert or update happens is decided there
        /// from I_InsertUpdateType.
        /// </summary>
        public bool InsertUpdateAssetDefDeatis_AssetDef(string AssetDef_ShowAdditionalFieldsforSI, string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_Temp_EQC IUdt_AssetDef, string userID)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdateAssetDefDetails(AssetDef_ShowAdditionalFieldsforSI, ShowExtraFieldforChineasesupport, strUseNDFField, I_InsertUpdateType, IUdt_AssetDef, userID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The whole array goes to the data layer in one call. The single bool result covers every
        /// element of the array together.
        /// </summary>
        public bool UpdateAssetDefDeatis_AssetDef(DCAssetDef_Temp_EQC[] IUdt_AssetDef)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_UpdateAssetDefDetails(IUdt_AssetDef);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The only method here that logs, and it does not check for rows. The array is whatever
        /// the ToList&lt;T&gt; mapping yields for the table, so an empty table is not turned into
        /// null as in the other reads.
        /// </summary>
        public Asset_DTO[] GetCurrencyOrAsset()
        {
            try
            {
                // Writes the method-begin marker before the data-layer call, so each call is
                // bracketed in the debug log.
                oLogger.WriteMethodBeginDebugSymbol();
                return DB_AssetDef.GetInstance().DB_GetCurrencyOrAsset().ToList<Asset_DTO>().ToArray();
            }
            catch (Exception eX)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(eX);
            }
            finally
            {
                // Inside finally, the end marker is written whether the read succeeds or throws.
                // The begin and end markers therefore stay paired in the log.
                oLogger.WriteMethodEndDebugSymbol();
            }
        }

        /// <summary>
        /// Null or empty table gives null; otherwise each row maps to a CVPair.
        /// </summary>
        public DataContracts.CVP.CVPair[] GetGulfCurrencyType()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetGulfCurrencyType();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Also forwards Global_Server_Date and strLendingRatioYN_HLBS, which the non-collateral
        /// insert/update does not take. Both strings go through unchanged.
        /// </summary>
        public bool InsertUpdateAssetDefDetails_Collateral_AssetDef(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_Temp_EQC IUdt_AssetDef, string Global_Server_Date, string userID, string strLendingRatioYN_HLBS)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdateAssetDefDetails_Collateral(ShowExtraFieldforChineasesupport, strUseNDFField, I_InsertUpdateType, IUdt_AssetDef, Global_Server_Date, userID, strLendingRatioYN_HLBS);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same arguments as DB_ActivateDeactivateAssetDef above, but calls
        /// DB_ActivateDeactivateAssetDef_New. Callers pick between the two by choosing which
        /// service method to call.
        /// </summary>
        public bool ActivateDeactivateAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_ActivateDeactivateAssetDef_New(intID, strADFlag, strStanderdPair, strReversePair);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Looks up the rows for Id and maps them to CVPair. Like GetAssetDeatils, it reads Rows
        /// without a null check and returns null on zero rows.
        /// </summary>
        public DataContracts.CVP.CVPair[] DB_getBloombergandISINCode(string Id)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_getBloombergandISINCode(Id);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the record id, change type, host address, user id and date string to the data
        /// layer's log update. Each is forwarded as a string, with no parsing or checks here.
        /// </summary>
        public bool DB_Update_AssetDef_Log(string ID, string strIUDType, string strCurrentHostIPAddress, string StrUserID, string StrNowDate)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_Update_AssetDef_Log(ID, strIUDType, strCurrentHostIPAddress, StrUserID, StrNowDate);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the mapped rows for strAssetDef, or null when the table has no rows.
        /// </summary>
        public DataContracts.CVP.CVPair[] DB_Get_AssetDef_CcyPair_Id(string strAssetDef)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_Get_AssetDef_CcyPair_Id(strAssetDef);
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Null-checks the table before reading Rows, so a null or empty result for I_strCcyPair
        /// gives null.
        /// </summary>
        public DataContracts.CVP.CVPair[] DB_Get_CrossDef_CcyPair_Id(string I_strCcyPair)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_Get_CrossDef_CcyPair_Id(I_strCcyPair);
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Maps the table with no null or row-count check. An empty table gives whatever
        /// ToList&lt;T&gt; makes of it rather than null, and a null table raises an exception that
        /// is wrapped.
        /// </summary>
        public DataContracts.CVP.CVPair[] DB_GetVolThemeCodeForCrossdef(string strAsset1, string StrAsset2)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_GetVolThemeCodeForCrossdef(strAsset1, StrAsset2).ToList<DataContracts.CVP.CVPair>().ToArray();
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns a long from the data layer rather than a bool. The value goes back to the caller
        /// unchanged, with no translation here.
        /// </summary>
        public long DB_InsertUpdate_RatesSpotBidAsk(string I_InsertUpdateType, DataContract.DCPairCrossesReq mUdf_CrossDef)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdate_RatesSpotBidAsk(I_InsertUpdateType, mUdf_CrossDef);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the data layer's bool for the insert or update of the code, name and asset type
        /// described by I_InsertUpdateType.
        /// </summary>
        public bool DB_InsertUpdate_DCDAssets(string I_InsertUpdateType, string I_strCode, string I_strName, string I_strAssetType)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdate_DCDAssets(I_InsertUpdateType, I_strCode, I_strName, I_strAssetType);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// All currency fields, including days-in-year and the activation flag, go through as
        /// strings. Any conversion or validation is done in the data layer.
        /// </summary>
        public bool DB_InsertUpdate_DCD_CurrencyDetails(string strCurrencyName, string strCurrencyMnemonic, string strCurrencyUnit, string strCurrencyDaysInYear, string strCurrencyActivationFlag)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdate_DCD_CurrencyDetails(strCurrencyName, strCurrencyMnemonic, strCurrencyUnit, strCurrencyDaysInYear, strCurrencyActivationFlag);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Passes the pair id, deposit and alternate currencies and activation flag as strings, and
        /// returns the data layer's bool.
        /// </summary>
        public bool DB_InsertUpdate_DCD_CurrencyPair(string strCurrencyPairId, string strCurrencyDeposit, string strCurrencyAlternate, string strCurrencyPairActivationFlag)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdate_DCD_CurrencyPair(strCurrencyPairId, strCurrencyDeposit, strCurrencyAlternate, strCurrencyPairActivationFlag);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns null when the table is null or has no rows; otherwise maps each row to
        /// DCEquityClassMaster.
        /// </summary>
        public DCEquityClassMaster[] DB_EquityClassMaster()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_EquityClassMaster();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DCEquityClassMaster>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Has only a null check, not a row-count check. An empty table for I_strPair is mapped and
        /// returned rather than replaced with null, unlike DB_Get_CrossDef_CcyPair_Id.
        /// </summary>
        public DCAssetCrossPrioOrderDetails[] DB_Read_CrossDef_CcyPair_Data(string I_strPair)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_Read_CrsosDef_CcyPair_Data(I_strPair);
                if (objDT == null) return null;
                return objDT.ToList<DCAssetCrossPrioOrderDetails>().ToArray();
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Reads through DB_PelroRioCalenderFunction instead of DB_AssetDef. Null or empty gives
        /// null.
        /// </summary>
        public DCGetCurrencyPairs[] GetCurrencyPairs()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_PelroRioCalenderFunction.GetInstance().GetCurrencyPairs();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DCGetCurrencyPairs>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// This read and the lookup reads after it follow one shape. Each returns null for a null
        /// or empty table, and otherwise an array of CVPair mapped from the rows. GetCity is the
        /// exception.
        /// </summary>
        public DataContracts.CVP.CVPair[] GetQuotedAgainst()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetQuotedAgainst();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public DataContracts.CVP.CVPair[] GetIndustrySector()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetIndustrySector();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public DataContracts.CVP.CVPair[] GetSubSector()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetSubSector();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Unlike the lookups around it, GetCity checks only for null. A table with zero rows is
        /// still mapped and returned.
        /// </summary>
        public DataContracts.CVP.CVPair[] GetCity()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetCity();
                if (objDT == null) return null;
                return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        public DataContracts.CVP.CVPair[] GetSectorFieldData()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetSectorFieldData();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Null or empty table gives null; otherwise each row maps to a CVPair.
        /// </summary>
        public DataContracts.CVP.CVPair[] GetCountry()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetCountry();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same null and empty handling as the other CVPair lookups.
        /// </summary>
        public DataContracts.CVP.CVPair[] GetStockTypeFieldData()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetStockTypeFieldData();
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DataContracts.CVP.CVPair>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Same five arguments as DB_Update_AssetDef_Log, but calls the _EQC log method in the data
        /// layer.
        /// </summary>
        public bool DB_Update_AssetDef_Log_EQC(string ID, string strIUDType, string strCurrentHostIPAddress, string StrUserID, string StrNowDate)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_Update_AssetDef_Log_EQC(ID, strIUDType, strCurrentHostIPAddress, StrUserID, StrNowDate);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Reads Rows without first checking the table for null. Zero rows gives null.
        /// </summary>
        public DCGetAssetDeatils_EQC[] GetAssetDeatils_EQC()
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetAssetDeatils_EQC();
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DCGetAssetDeatils_EQC>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// StrCode defaults to an empty string when omitted, and that empty string is forwarded as
        /// is. Nothing here replaces it with another value.
        /// </summary>
        public bool DB_ActivateDeactivateAssetDef_EQC(int intID, string strADFlag, string strStanderdPair, string strReversePair, string strLendingRatioYN_HLBS, string StrCode = "")
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_ActivateDeactivateAssetDef_EQC(intID, strADFlag, strStanderdPair, strReversePair, strLendingRatioYN_HLBS, StrCode);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Returns the data layer's bool for setting strverifyFlag on the record intID.
        /// </summary>
        public bool Update_VerifiyFlagAssetDef(int intID, string strverifyFlag)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_Update_VerifiyFlagAssetDef(intID, strverifyFlag);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Unlike InsertUpdateAssetDefDeatis_AssetDef, this takes a DCAssetDef_EQC record and
        /// StrUseMakerCheckerInAssetDef. Both go to DB_InsertUpdateAssetDefDetails_EQC unchanged.
        /// </summary>
        public bool InsertUpdateAssetDefDeatis_AssetDef_EQC(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, string StrUseMakerCheckerInAssetDef, string userID)
        {
            try
            {
                return DB_AssetDef.GetInstance().DB_InsertUpdateAssetDefDetails_EQC(ShowExtraFieldforChineasesupport, strUseNDFField, I_InsertUpdateType, IUdt_AssetDef, StrUseMakerCheckerInAssetDef, userID);
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// The maker-checker setting, isMakerModeON and StrViewData are forwarded with the display
        /// flags. A null or empty table gives null, as in GetAllAssetDeatils_AssetDef.
        /// </summary>
        public DCGetAllAssetDeatils_EQC[] GetAllAssetDeatils_AssetDef_EQC(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData)
        {
            try
            {
                DataTable objDT = null;
                objDT = DB_AssetDef.GetInstance().DB_GetAllAssetDeatils_EQC(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, ShowExtraFieldforChineasesupport, strUseNDFField, StrUseMakerCheckerInAssetDef, isMakerModeON, StrViewData);
                if (objDT == null) return null;
                if (objDT.Rows.Count > 0)
                {
                    return objDT.ToList<DCGetAllAssetDeatils_EQC>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new SVCLib.Core.Com.PelroRioServiceException(ex);
            }
        }
    }
}

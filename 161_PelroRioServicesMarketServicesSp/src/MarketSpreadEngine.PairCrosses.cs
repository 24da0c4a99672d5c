/*
 * Exposes pair/cross definitions, asset definitions and spot-rate lookups as thin service methods
 * over data-layer classes. Each method gets a data-access object from GetInstance() on
 * DB_AssetDef, DB_PairCrosses or DB_SpotRates and forwards its arguments unchanged, in the order
 * received. Boolean and double results pass straight back. Query results arrive as a DataTable and
 * are mapped to contract arrays through ToList<T>(), with null returned instead of an empty array
 * when no rows come back. These methods touch no fields of the class and every one wraps failures
 * in PelroRioServiceException, so they can be called in any order; any maker, checker and verify
 * sequence is up to the caller and the data layer.
 */
using PelroRio.DataContracts.CVP;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.Services.MarketServices.SpreadEngine.DB;
using System;
using System.Collections.Generic;
using System.Data;


namespace PelroRio.Services.MarketServices.SpreadEngine
{
    public partial class MarketSpreadEngine : IMarketSpreadEngine
    {
        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// List of All AssetDetails base on WHERE CONDITIONS like Asset Type and Market Type and ActiveFlag as 1
        /// </para>
        /// </summary>
        /// <returns>
        /// This Function Returns the Complete Details of the Asset Definition
        /// </returns>
        public DCGetAllAssetDeatils_EQC[] GetAllAssetDeatils_AssetDef_EQC(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                                                                                    string ShowExtraFieldforChineasesupport,
                                                                                    string strUseNDFField,
                                                                                    string StrUseMakerCheckerInAssetDef,
                                                                                    string isMakerModeON,
                                                                                    string StrViewData)
        {
            try
            {
                DataTable _dt = null;
                // The six display and mode flags go to DB_GetAllAssetDeatils_EQC in exactly this
                // order. All are strings, so swapping two of them still compiles and only shows up
                // as wrong query behaviour.
                _dt = DB_AssetDef.GetInstance().DB_GetAllAssetDeatils_EQC(_strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                                                                         ShowExtraFieldforChineasesupport,
                                                                         strUseNDFField,
                                                                         StrUseMakerCheckerInAssetDef,
                                                                         isMakerModeON,
                                                                         StrViewData);
                // A null table and a table with zero rows both end in a null return. Callers must
                // null-check the result rather than test its Length, because this method does not
                // hand back an empty array.
                if (_dt == null)
                {
                    return null;
                }
                else if (_dt.Rows.Count > 0)
                {
                    // ToList<DCGetAllAssetDeatils_EQC>() maps each row to a contract object, and
                    // ToArray turns the list into the array type the service contract declares.
                    return _dt.ToList<DCGetAllAssetDeatils_EQC>().ToArray();
                }
                // Reached only when the data layer returned a table that has no rows.
                return null;
            }
            catch (Exception ex)
            {
                // Any failure from the data layer or from row mapping is rethrown as a
                // PelroRioServiceException wrapping the original exception, so callers across the
                // service boundary get one exception type for every method in this class.
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// List of All AssetDetails base on WHERE CONDITIONS Market Type and Asset Type and ActiveFlag as 1, OR
        /// in some cases evan based on Asset ID .
        /// </para>
        /// </summary>
        /// <returns>
        /// This Function Returns the Complete Details of the Asset Definition with the MarketType, AssetType,
        /// Status or Acitve Flag or Asset ID .
        /// </returns>
        public DCGetAssetDeatilsWithFilter_EQC[] GetAssetDeatilsWithFilter_AssetDef_EQC(string MarketType, string AssetType, string strActiveFlag, string Code,
                                                                           string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                                                                           string ShowExtraFieldforChineasesupport,
                                                                           string strUseNDFField,
                                                                           string StrUseMakerCheckerInAssetDef,
                                                                           string isMakerModeON,
                                                                           string StrViewData)
        {
            try
            {
                DataTable _dt = null;
                // MarketType, AssetType, strActiveFlag and Code are the filter values. The
                // remaining six are the same flags GetAllAssetDeatils_AssetDef_EQC takes, passed
                // in the same relative order after the filters.
                _dt = DB_AssetDef.GetInstance().DB_GetAssetDeatilsWithFilter_EQC(MarketType, AssetType, strActiveFlag, Code,
                                                                           _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                                                                           ShowExtraFieldforChineasesupport,
                                                                           strUseNDFField,
                                                                           StrUseMakerCheckerInAssetDef,
                                                                           isMakerModeON,
                                                                           StrViewData);
                // A missing table is guarded here, so a null from the data layer becomes a null
                // return rather than an exception.
                if (_dt == null)
                {
                    return null;
                }
                else if (_dt.Rows.Count > 0)
                {
                    // Each matching row becomes one DCGetAssetDeatilsWithFilter_EQC entry. For
                    // example, three rows matching a market type and asset type give an array of
                    // length 3.
                    return _dt.ToList<DCGetAssetDeatilsWithFilter_EQC>().ToArray();
                }
                // An empty filter result also yields null, which callers cannot tell apart from a
                // null table.
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// List of Cross or Pairs available in the CrossDef Master
        /// </para>
        /// </summary>
        public DCPairCrossesReq[] GetAssetCrossPrioOrderDetails_PairCrosses()
        {
            try
            {
                DataTable _dt = null;
                // DB_GetAssetCrossPrioOrderDetails is called with no arguments, so this listing
                // cannot be narrowed by market or asset type the way the _Maker variant can.
                _dt = DB_PairCrosses.GetInstance().DB_GetAssetCrossPrioOrderDetails();
                // Rows is read without a null check. If the data layer returns null, the resulting
                // exception is caught below and reaches the caller as PelroRioServiceException
                // rather than as a null return.
                if (_dt.Rows.Count > 0)
                {
                    // Rows map to DCPairCrossesReq, the same contract type the insert/update and
                    // delete methods below accept.
                    return _dt.ToList<DCPairCrossesReq>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Maker-side counterpart of GetAssetCrossPrioOrderDetails_PairCrosses. It narrows the
        /// query by the market type and asset type passed through to
        /// DB_GetAssetCrossPrioOrderDetails_Maker and returns null when no rows match.
        /// </summary>
        public DCPairCrossesReq[] GetAssetCrossPrioOrderDetails_PairCrosses_Maker(string strMarketType, string strAssettype)
        {
            try
            {
                DataTable _dt = null;
                _dt = DB_PairCrosses.GetInstance().DB_GetAssetCrossPrioOrderDetails_Maker(strMarketType,strAssettype);
                // As in the unfiltered listing, a null table surfaces as PelroRioServiceException
                // here, while an empty table gives null.
                if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCPairCrossesReq>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Checker-side listing. Unlike the _Maker variant it takes no market or asset type, so any
        /// narrowing happens inside DB_GetAssetCrossPrioOrderDetails_Checker, and it yields the
        /// same DCPairCrossesReq shape.
        /// </summary>
        public DCPairCrossesReq[] GetAssetCrossPrioOrderDetails_PairCrosses_Checker()
        {
            try
            {
                DataTable _dt = null;
                _dt = DB_PairCrosses.GetInstance().DB_GetAssetCrossPrioOrderDetails_Checker();
                // Rows is read directly, so only an empty table, not a missing one, leads to the
                // null return.
                if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCPairCrossesReq>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// List of All Cross or Pairs available in the CrossDef Master
        /// </para>
        /// </summary>
        public DCAllAssetCrossPrioOrderDetails[] GetAllAssetCrossPrioOrderDetails_PairCrosses
            (string strCaptureExternalCodeForYearBasis, string strUseNDFField, string StrSearch, string MarketType, string AssetType)
        {
            try
            {
                DataTable _dt = null;
                // Five strings go through in this order: the year-basis flag, the NDF flag, the
                // search text, then market and asset type. The order must match
                // DB_GetAllAssetCrossPrioOrderDetails because the compiler cannot catch a swap
                // between strings.
                _dt = DB_PairCrosses.GetInstance().DB_GetAllAssetCrossPrioOrderDetails(strCaptureExternalCodeForYearBasis, strUseNDFField, StrSearch, MarketType, AssetType);
                // This method guards against a null table, unlike
                // GetAssetCrossPrioOrderDetails_PairCrosses, so both a null and an empty result
                // come back as null.
                if (_dt == null)
                {
                    return null;
                }
                else if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCAllAssetCrossPrioOrderDetails>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// List of All Cross or Pairs available in the CrossDef Master
        /// </para>
        /// </summary>
        public DCAllAssetCrossPrioOrderDetails_EQC[] GetAllAssetCrossPrioOrderDetails_PairCrosses_EQC
            (string strCaptureExternalCodeForYearBasis, string strUseNDFField, string StrSearch, string MarketType
                                                                        , string AssetType, string viewType)
        {
            try
            {
                DataTable _dt = null;
                // Same arguments as the non-EQC listing plus viewType as the last argument. The
                // rows map to DCAllAssetCrossPrioOrderDetails_EQC rather than
                // DCAllAssetCrossPrioOrderDetails.
                _dt = DB_PairCrosses.GetInstance().DB_GetAllAssetCrossPrioOrderDetails_EQC(strCaptureExternalCodeForYearBasis,
                                                                                           strUseNDFField, StrSearch, MarketType, AssetType, viewType);
                if (_dt == null)
                {
                    return null;
                }
                else if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCAllAssetCrossPrioOrderDetails_EQC>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// A service-level method despite its DB_ prefix. It takes the EQC listing's six arguments
        /// plus strMode and calls DB_GetAllAssetCrossPrioOrderDetails_EQC_checker, returning the
        /// same DCAllAssetCrossPrioOrderDetails_EQC shape as
        /// GetAllAssetCrossPrioOrderDetails_PairCrosses_EQC.
        /// </summary>
        public DCAllAssetCrossPrioOrderDetails_EQC[] DB_GetAllAssetCrossPrioOrderDetails_EQCChecker
           (string strCaptureExternalCodeForYearBasis, string strUseNDFField, string StrSearch, string MarketType
                                                                       , string AssetType, string viewType,string strMode)
        {
            try
            {
                DataTable _dt = null;
                _dt = DB_PairCrosses.GetInstance().DB_GetAllAssetCrossPrioOrderDetails_EQC_checker(strCaptureExternalCodeForYearBasis,
                                                                                           strUseNDFField, StrSearch, MarketType, AssetType, viewType,strMode);
                // Both a null table and zero rows give null, matching the other EQC listing so
                // callers can share result handling.
                if (_dt == null)
                {
                    return null;
                }
                else if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCAllAssetCrossPrioOrderDetails_EQC>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// List of Asset Group Details
        /// </para>
        /// </summary>
        public CVPair[] GetAssetGroupDetails_PairCrosses()
        {
            try
            {
                DataTable _dt = null;
                // Asset groups come back as CVPair values rather than a dedicated contract, so the
                // table's columns must line up with what ToList<CVPair>() expects.
                _dt = DB_PairCrosses.GetInstance().DB_GetAssetGroupDetails();
                // A null table is turned into a null return here instead of an exception.
                if (_dt == null)
                {
                    return null;
                }
                else if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// List of Static Field Data Details
        /// </para>
        /// </summary>
        public CVPair[] GetStaticFieldDataDetails_PairCrosses()
        {
            try
            {
                DataTable _dt = null;
                // No null guard: a null table from DB_GetStaticFieldDataDetails becomes
                // PelroRioServiceException, and an empty one becomes null.
                _dt = DB_PairCrosses.GetInstance().DB_GetStaticFieldDataDetails();
                if (_dt.Rows.Count > 0)
                {
                    // Static field data is mapped to CVPair, the same type used for asset groups
                    // and asset ID mnemonics.
                    return _dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// List of Asset Details
        /// </para>
        /// </summary>
        public CVPair[] GetAssetIDMnemonic_PairCrosses(string I_strTableName)
        {
            try
            {
                DataTable _dt = null;
                // I_strTableName is forwarded unchanged, so the caller chooses which table
                // supplies the asset ID and mnemonic pairs.
                _dt = DB_PairCrosses.GetInstance().DB_GetAssetIDMnemonic(I_strTableName);
                // Rows is read without a null check, so a missing table reaches the caller as
                // PelroRioServiceException.
                if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<CVPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// Actiavte or DeActivate the Record in the DB Table, Based upon the ID
        /// </para>
        /// </summary>
        public bool ActivateDeactivate_PairCrosses(int intID, string strADFlag, string strTableNAme)
        {
            try
            {
                // The record ID, the activate/deactivate flag and the table name go straight to
                // DB_ActivateDeactivateCrossDef. The boolean it returns is passed back as is, with
                // no check of its own here.
                return DB_PairCrosses.GetInstance().DB_ActivateDeactivateCrossDef(intID, strADFlag, strTableNAme);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// called the public Insert Update Action which internally calls the DB Function  
        /// any parameters here will Have the Map to the Params passed to the DB Functions
        /// </para>
        /// </summary>
        public bool InsertUpdate_PairCrosses(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                string strCaptureExternalOptionPositionSystemStaticField1,
                string strCaptureExternalCodeForYearBasis,
                string strUsePairLevelDeltaHedgeSpotSpread,
                string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
        {
            try
            {
                // Argument order here is cut-off time, EQ additional fields, option position
                // static field, year basis, delta hedge spread. The _EQC variants use a different
                // order, so copying a call between the two families needs care.
                return DB_PairCrosses.GetInstance().DB_InsertUpdateCrossDefDetails(strShowCutOffTimeOnCrodssDef, strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                                      strCaptureExternalOptionPositionSystemStaticField1, strCaptureExternalCodeForYearBasis, strUsePairLevelDeltaHedgeSpotSpread,
                                      I_InsertUpdateType, IUdt_CrossDef, lngCDId, UseSpotTwoWayQuote, strUseNDFField);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }


        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// called the public Insert Update Action which internally calls the DB Function  
        /// any parameters here will Have the Map to the Params passed to the DB Functions
        /// </para>
        /// </summary>
        public bool InsertUpdate_PairCrosses_Checker(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                string strCaptureExternalOptionPositionSystemStaticField1,
                string strCaptureExternalCodeForYearBasis,
                string strUsePairLevelDeltaHedgeSpotSpread,
                string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
        {
            try
            {
                // Same signature and argument order as InsertUpdate_PairCrosses, but the record
                // goes to DB_InsertUpdateCrossDefDetails_Checker instead of the main insert/update
                // routine.
                return DB_PairCrosses.GetInstance().DB_InsertUpdateCrossDefDetails_Checker(strShowCutOffTimeOnCrodssDef, strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                                      strCaptureExternalOptionPositionSystemStaticField1, strCaptureExternalCodeForYearBasis, strUsePairLevelDeltaHedgeSpotSpread,
                                      I_InsertUpdateType, IUdt_CrossDef, lngCDId, UseSpotTwoWayQuote, strUseNDFField);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes an array of DCPairCrossesReq rather than one record, so a batch is handed to
        /// DB_InsertUpdateCrossDefDetails_VerifyData in a single call and produces one boolean for
        /// the whole set.
        /// </summary>
        public bool InsertUpdate_PairCrosses_Verify(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                string strCaptureExternalOptionPositionSystemStaticField1,
                string strCaptureExternalCodeForYearBasis,
                string strUsePairLevelDeltaHedgeSpotSpread,
                string I_InsertUpdateType, DCPairCrossesReq[] IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
        {
            try
            {
                // The flag arguments follow the same order as InsertUpdate_PairCrosses and
                // InsertUpdate_PairCrosses_Checker.
                return DB_PairCrosses.GetInstance().DB_InsertUpdateCrossDefDetails_VerifyData(strShowCutOffTimeOnCrodssDef, strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                                      strCaptureExternalOptionPositionSystemStaticField1, strCaptureExternalCodeForYearBasis, strUsePairLevelDeltaHedgeSpotSpread,
                                      I_InsertUpdateType, IUdt_CrossDef, lngCDId, UseSpotTwoWayQuote, strUseNDFField);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Takes a batch of DCPairCrossesReq and hands it whole to
        /// DB_Delete_pair_from_Crossdef_Maker_Record, returning that method's single boolean.
        /// </summary>
        public bool Delete_pair_from_Crossdef_Maker_Record(DCPairCrossesReq[] IUdt_CrossDef)
        {
            try
            {
                return DB_PairCrosses.GetInstance().DB_Delete_pair_from_Crossdef_Maker_Record(IUdt_CrossDef);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// called the public Insert Update Action which internally calls the DB Function  
        /// any parameters here will Have the Map to the Params passed to the DB Functions
        /// </para>
        /// </summary>
        public bool InsertUpdate_PairCrosses_EQC(
            string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
            string strCaptureExternalOptionPositionSystemStaticField1,
            string strShowCutOffTimeOnCrodssDef,
            string strUsePairLevelDeltaHedgeSpotSpread,
            string strCaptureExternalCodeForYearBasis,
            string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
        {
            try
            {
                // Argument order differs from InsertUpdate_PairCrosses: the EQ additional fields
                // flag and option position static field come first, cut-off time third, delta
                // hedge spread fourth and year basis fifth, matching
                // DB_InsertUpdateCrossDefDetails_EQC.
                return DB_PairCrosses.GetInstance().DB_InsertUpdateCrossDefDetails_EQC(
                                      strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, strCaptureExternalOptionPositionSystemStaticField1,
                                      strShowCutOffTimeOnCrodssDef, strUsePairLevelDeltaHedgeSpotSpread, strCaptureExternalCodeForYearBasis,
                                      I_InsertUpdateType, IUdt_CrossDef, lngCDId, UseSpotTwoWayQuote, strUseNDFField);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Checker-side EQC insert/update with the same parameter order as
        /// InsertUpdate_PairCrosses_EQC, forwarding to DB_InsertUpdateCrossDefDetails_EQC_Checker.
        /// </summary>
        public bool InsertUpdate_PairCrosses_EQC_Checker(
            string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
            string strCaptureExternalOptionPositionSystemStaticField1,
            string strShowCutOffTimeOnCrodssDef,
            string strUsePairLevelDeltaHedgeSpotSpread,
            string strCaptureExternalCodeForYearBasis,
            string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField)
        {
            try
            {
                // The forwarded order must stay identical to the declared parameter order, because
                // every flag is a string and a swap would not fail to compile.
                return DB_PairCrosses.GetInstance().DB_InsertUpdateCrossDefDetails_EQC_Checker(
                                      strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, strCaptureExternalOptionPositionSystemStaticField1,
                                      strShowCutOffTimeOnCrodssDef, strUsePairLevelDeltaHedgeSpotSpread, strCaptureExternalCodeForYearBasis,
                                      I_InsertUpdateType, IUdt_CrossDef, lngCDId, UseSpotTwoWayQuote, strUseNDFField);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// checking if pair exist or not in checker table
        /// </para>
        /// </summary>
        public bool CheckIsPairExistInChecker(string strPair)
        {
            try
            {
                // Passes the pair text unchanged to IsPairExistInChecker and returns its boolean.
                // Any formatting of strPair has to be done by the caller.
                return DB_PairCrosses.GetInstance().IsPairExistInChecker(strPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// checking if pair exist or not in Maker table
        /// </para>
        /// </summary>
        public bool CheckIsPairExistInMaker(string strPair)
        {
            try
            {
                // Maker-side counterpart of CheckIsPairExistInChecker, using the same pair string
                // and returning IsPairExistInMaker's answer.
                return DB_PairCrosses.GetInstance().IsPairExistInMaker(strPair);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Called the Second Function to Update the Cross Def Logs 
        /// </para>
        /// </summary>
        public bool UpdateCrossDefLog_PairCrosses(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, string StrNowDate)
        {
            try
            {
                // The timestamp arrives as a string here and is passed on unparsed, unlike the
                // _EQC log methods, which take a DateTime.
                return DB_PairCrosses.GetInstance().DB_UpdateCrossDefLog(ID, strIUDType, strUserID, strCurrentHostIPAddress, StrNowDate);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Called the Second Function to Update the Cross Def Logs 
        /// </para>
        /// </summary>
        public bool UpdateCrossDefLog_PairCrosses_EQC(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, DateTime StrNowDate)
        {
            try
            {
                // Same log fields as UpdateCrossDefLog_PairCrosses, but StrNowDate is a DateTime
                // despite its name, so no string date format is involved on this path.
                return DB_PairCrosses.GetInstance().DB_UpdateCrossDefLog_EQC(ID, strIUDType, strUserID, strCurrentHostIPAddress, StrNowDate);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool UpdateCrossDefLog_PairCrosses_EQC_Verify_Reject(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, DateTime StrNowDate, string strreject, string strverify)
        {
            try
            {
                // Adds strreject and strverify after the usual log fields. Both are forwarded as
                // strings to DB_UpdateCrossDefLog_EQC_Verify_Reject, which decides how they are
                // read.
                return DB_PairCrosses.GetInstance().DB_UpdateCrossDefLog_EQC_Verify_Reject(ID, strIUDType, strUserID, strCurrentHostIPAddress, StrNowDate, strreject, strverify);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool InsertCrossDef_Verified_Data(string ID, string Code, string strUserID, DateTime StrNowDate, string strMakerActiveYN)
        {
            try
            {
                // ID, Code, user, timestamp and strMakerActiveYN are passed in this order to
                // DB_InsertCrossDef_Verified_Data. The boolean result comes back unchanged.
                return DB_PairCrosses.GetInstance().DB_InsertCrossDef_Verified_Data(ID, Code, strUserID, StrNowDate, strMakerActiveYN);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        public bool InsertCrossDef_Activation_Deactivation(string ID, string Code, string strUserID, DateTime StrNowDate, string ActDeactflag)
        {
            try
            {
                // Same shape as InsertCrossDef_Verified_Data, with ActDeactflag in the last
                // position in place of strMakerActiveYN.
                return DB_PairCrosses.GetInstance().DB_InsertCrossDef_Activation_Deactivation(ID, Code, strUserID, StrNowDate, ActDeactflag);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }
        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Called this function to insert the Audit Details again to the Specified Database
        /// </para>
        /// </summary>
        public bool InsertAuditDetails_PairCrosses(string I_strAuditDBName,
                                                        string Object1,
                                                        string Key,
                                                        string strDate,
                                                        string strTime,
                                                        string SQLStatement = "",
                                                        string SQLStatement2 = "",
                                                        IFINIQDBAccess objAcc = null,
                                                        string strP_IntAuditInsertID = "",
                                                        string strg_SS_Time = "",
                                                        string strg_DB_User = "",
                                                        string strg_DB_Type = "",
                                                        string strUserID = "",
                                                        string strg_AP_Mode = "",
                                                        string strg_AP_Path = "",
                                                        string strg_SS_IP = "",
                                                        string strg_SS_OS = "",
                                                        string strg_ID_1 = "",
                                                        string strg_ID_2 = "",
                                                        string strg_ID_3 = "")

        {
            try
            {
                // Every optional parameter is passed explicitly, so this method's defaults (empty
                // strings and a null objAcc) reach DB_InsertAuditDetailsPairCrosses even if that
                // method declares different defaults of its own.
                return DB_PairCrosses.GetInstance().DB_InsertAuditDetailsPairCrosses(I_strAuditDBName,
                                     Object1, Key, strDate, strTime, SQLStatement, SQLStatement2, objAcc,
                                     strP_IntAuditInsertID, strg_SS_Time, strg_DB_User, strg_DB_Type, strUserID,
                                     strg_AP_Mode,
                                     strg_AP_Path, strg_SS_IP, strg_SS_OS, strg_ID_1, strg_ID_2, strg_ID_3);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }





        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Called the public Insert Update Action which internally calls the DB Function
        /// </para>
        /// </summary>
        public bool InsertUpdate_RatesSpotRate_PairCrosses(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef)
        {
            try
            {
                // The insert/update type and one DCPairCrossesReq record are forwarded to
                // DB_InsertUpdate_RatesSpotRatePairCrosses, whose boolean is returned.
                return DB_PairCrosses.GetInstance().DB_InsertUpdate_RatesSpotRatePairCrosses(I_InsertUpdateType, mUdf_CrossDef);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// Called the public check function which internally calls the DB Function in DB_PairCrosses
        /// </para>
        /// </summary>
        public bool DB_Check_Column_Exists(string I_ColumnName)
        {
            try
            {
                // Passes the column name through to DB_PairCrosses.DB_Check_Column_Exists and
                // returns its answer. The service method shares its name with the data-layer
                // method.
                return DB_PairCrosses.GetInstance().DB_Check_Column_Exists(I_ColumnName);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        /// Called the public Delete function which internally calls the DB Function in DB_PairCrosses
        /// </para>
        /// </summary>
        public bool DB_Delete_Rate_Record(string I_strTableName, string I_strFieldName, string I_strFieldValue)
        {
            try
            {
                // Table name, field name and field value are forwarded together, so the caller
                // picks the table and the matching field and value for the delete.
                return DB_PairCrosses.GetInstance().DB_Delete_Rate_Record(I_strTableName, I_strFieldName, I_strFieldValue);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// <para>Returns
        /// This function takes two Asset as string and Returns the FX Rate. 
        /// </para>
        /// </summary>
        public double DB_GetFXRate(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0)
        {
            try
            {
                // ManualEntryOnOff and hwnd default to 0 when omitted and are always forwarded, so
                // the data layer sees 0 rather than its own defaults.
                return DB_PairCrosses.GetInstance().DB_GetFXRate(strCcy1, strCcy2, ManualEntryOnOff, hwnd);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// <para>Returns
        /// This function takes two currency as string and Returns the Cross Rate. 
        /// </para>
        /// </summary>
        public double DB_GetSimpleCrossRate(string strCcy1, string strCcy2)
        {
            try
            {
                // Returns the data layer's double directly. There is no null or empty mapping,
                // unlike the array-returning methods.
                return DB_PairCrosses.GetInstance().DB_GetSimpleCrossRate(strCcy1, strCcy2);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Returns a filled Data Table with Left Right Pair  
        /// </para>
        /// </summary>
        public DCCreateLeft_RightPair_IXVITO[] CreateLeft_RightPair_IXVITO(string strCcy1, string strCcy2,
                                    string strSelOption, string I_IDCode, string I_AssetOrder)
        {
            // Builds the left and right legs of a pair for the given currencies, option and ID
            // code, mapped to the IXVITO contract type.
            try
            {
                DataTable _dt = null;
                // Same five inputs as CreateLeft_RightPair; the currencies, option, ID code and
                // asset order are forwarded in the declared order.
                _dt = DB_PairCrosses.GetInstance().CreateLeft_RightPair_IXVITO(strCcy1, strCcy2, strSelOption, I_IDCode, I_AssetOrder);
                // Rows is read without a null guard, so a missing table surfaces as
                // PelroRioServiceException while an empty one gives null.
                if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCCreateLeft_RightPair_IXVITO>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Returns a filled Data Table with Left Right Pair  
        /// </para>
        /// </summary>
        public DCCreateLeft_RightPair[] CreateLeft_RightPair(string strCcy1, string strCcy2,
                                    string strSelOption, string I_IDCode, string I_AssetOrder)
        {
            try
            {
                DataTable _dt = null;
                // Calls the non-IXVITO builder with identical arguments. The only difference from
                // CreateLeft_RightPair_IXVITO is the data-layer method and the
                // DCCreateLeft_RightPair contract type.
                _dt = DB_PairCrosses.GetInstance().CreateLeft_RightPair(strCcy1, strCcy2, strSelOption, I_IDCode, I_AssetOrder);
                // A null table here likewise ends in PelroRioServiceException, not a null return.
                if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCCreateLeft_RightPair>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Get the Rate Set COde From the Database
        /// </para>
        /// </summary>
        public DCGetRateSetCodeDetails[] GetRateSetCodeDetails_SpotRate()
        {
            try
            {
                DataTable _dt = null;
                // DB_SpotRates is reached through MarketServices.DB rather than the
                // SpreadEngine.DB namespace imported above. Its GetInstance() is separate from the
                // DB_PairCrosses one.
                _dt = MarketServices.DB.DB_SpotRates.GetInstance().DB_GetRateSetCodeDetails();
                // The nested check gives the same outcome as the if/else-if form elsewhere: null
                // for a missing table and null for an empty one.
                if (_dt != null)
                {
                    if (_dt.Rows.Count > 0)
                    {
                        return _dt.ToList<DCGetRateSetCodeDetails>().ToArray();
                    }
                    return null;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Typically Asset Definations Are in Two Forms, OTC And Exchange, 
        ///  In this you will get complete Definition of THB Type of Asset 
        /// </para>
        /// </summary>
        public DCGetSpotRatesTHBDetails[] GetSpotRatesTHBDetails_SpotRate(string I_SearchString,
                                                 string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate,
                                                 string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            try
            {
                DataTable _dt = null;
                // Seven arguments are forwarded in order: search text, asset filter, pair filter,
                // additional-columns flag, subtracted bid/ask flag, two-way quote flag and rate
                // set.
                _dt = MarketServices.DB.DB_SpotRates.GetInstance().DB_SpotRatesTHBDetails(I_SearchString,
                                            P_strAssetFilterType, P_strPairFilterType, strUseAdditionalColumnsInRealTimeSpotRate,
                                                 strShowSubstactedBidAskOnSpotRate, UseSpotTwoWayQuote, strrateset);
                // Null and empty results both return null, so a search that matches nothing looks
                // the same to the caller as a missing table.
                if (_dt == null)
                {
                    return null;
                }
                else if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCGetSpotRatesTHBDetails>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Typically Asset Definations Are in Two Forms, OTC And Exchange, 
        ///  In this you will get complete Definition of USD Type of Asset 
        /// </para>
        /// </summary>
        public DCUSDGetSpotRatesDetails[] GetSpotRatesDetails_SpotRate(string I_SearchString,
                                                 string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate,
                                                 string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            try
            {
                DataTable _dt = null;
                // Same seven arguments and order as the THB query, sent to DB_SpotRatesDetails,
                // with rows mapped to DCUSDGetSpotRatesDetails.
                _dt = MarketServices.DB.DB_SpotRates.GetInstance().DB_SpotRatesDetails(I_SearchString,
                                            P_strAssetFilterType, P_strPairFilterType,
                                            strUseAdditionalColumnsInRealTimeSpotRate,
                                            strShowSubstactedBidAskOnSpotRate, UseSpotTwoWayQuote, strrateset);
                if (_dt == null)
                {
                    return null;
                }
                else if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCUSDGetSpotRatesDetails>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

        /// <summary>
        /// Public Functions
        /// 
        /// <para>Returns
        ///  Typically Asset Definations Are in Two Forms, OTC And Exchange, 
        ///  In this you will get complete Definition of USD Type of Asset 
        /// </para>
        /// </summary>
        public DCUSDGetSpotRatesDetails[] GetSpotRatesDetails_SpotRate_Fund(string I_SearchString,
                                                 string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate,
                                                 string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset)
        {
            try
            {
                DataTable _dt = null;
                // The fund variant has no asset filter argument, so its six values start with the
                // search text and the pair filter. It reuses the DCUSDGetSpotRatesDetails contract
                // from GetSpotRatesDetails_SpotRate.
                _dt = MarketServices.DB.DB_SpotRates.GetInstance().DB_SpotRatesDetails_Fund(I_SearchString,
                                            P_strPairFilterType,
                                            strUseAdditionalColumnsInRealTimeSpotRate,
                                            strShowSubstactedBidAskOnSpotRate, UseSpotTwoWayQuote, strrateset);
                // Guards a null table like the other spot-rate queries, returning null for both
                // missing and empty results.
                if (_dt == null)
                {
                    return null;
                }
                else if (_dt.Rows.Count > 0)
                {
                    return _dt.ToList<DCUSDGetSpotRatesDetails>().ToArray();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
        }

    }
}

/*
 * Exposes underlying and asset setup operations as a service over an ImportDB data layer. The
 * constructor first builds a Logger from the LOG section of the INI reader, then hands that logger
 * to ImportDB, so the order of those two steps matters. Write operations pass their arguments
 * straight through and return the data layer's bool or long. Read operations turn the returned
 * DataTable into a typed array with the ToList extension; most of them return null both when the
 * table is null and when it has no rows. A few methods also log the exception message before
 * rethrowing.
 */
#region Using Directives
using System;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.DataContracts;
using PelroRio.DataContracts.CVP;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.ServiceModel;
using PelroRio.SVCLib.Core.Com;
using PelroRio.SVCLib.Core.Util;
using System.IO;
using SYS_CON_UNQ = PelroRio.SVCLib.Core.Com;
using DC_CON_UNQ = PelroRio.DataContracts;
using PelroRio.NDLib.Core.Com;
using System.Linq;
using System.Data;
using VB = Microsoft.VisualBasic;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data.Common;
#endregion

namespace PelroRio.Services.UnderlyingSetup {
    /// <summary>
    /// Keeps only the logger and the data-layer object, both set in the constructor, so each
    /// method's result depends on its arguments and on ImportDB alone.
    /// </summary>
    public class UnderlyingSetupService: IUnderlyingSetup
    {

        /// <summary>
        /// Created by InitializeClassObject and never replaced; it is read in the catch blocks of
        /// the asset-variation and underlying-update methods, and it is also handed to ImportDB.
        /// </summary>
        Logger oLogger;
        /// <summary>
        /// Every data access in this class goes through this one object; no method opens a
        /// connection or runs SQL directly.
        /// </summary>
        ImportDB oDB;

        public UnderlyingSetupService()
        {
            // The field is still null at this point, so InitializeClassObject takes its creation
            // branch; this must run before the next line because ImportDB is built with the
            // resulting logger.
            oLogger = InitializeClassObject(oLogger);
            oDB = new ImportDB(oLogger);

        }


        /// <summary>
        /// Passes the record id, the activate/deactivate flag and both pair names to the data layer
        /// unchanged and returns its bool; DB_ActivateDeactivateAssetDef further down takes the
        /// same arguments but calls a different data-layer method.
        /// </summary>
        public bool DB_ActDeactAssetDef(int intID, string strADFlag, 
            string strStanderdPair, string strReversePair)
        {
            // Every operation in this class wraps data-layer failures in PelroRioServiceException
            // so that WCF clients receive one exception type.
            try
            {
                return oDB.DB_ActDeactAssetDef(intID, strADFlag, 
                    strStanderdPair, strReversePair);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Same pass-through as DB_ActDeactAssetDef, plus the lending-ratio flag; when a caller
        /// omits StrCode, an empty string rather than null is forwarded.
        /// </summary>
        public bool DB_ActDeactAssetDef_EQC(int intID, string strADFlag, string strStanderdPair,
            string strReversePair, string strLendingRatioYN_VALBETRO, string StrCode = "")
        {
            try
            {
                return oDB.DB_ActDeactAssetDef_EQC(intID, strADFlag, strStanderdPair,
                    strReversePair, strLendingRatioYN_VALBETRO, StrCode);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// The rejection flag, time and user are forwarded as strings, so any parsing or format
        /// check happens in the data layer, not here.
        /// </summary>
        public bool Update_RejectFlagAssetDef_MIDENO(int intID, string Rejected_YN, string Rejected_At, string Rejected_By)
        {
            try
            {
                return oDB.DB_Update_RejectFlagAssetDef_MIDENO(intID,
                    Rejected_YN, Rejected_At, Rejected_By);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Forwards the verification flag and the id of the verifying user for one asset definition
        /// record.
        /// </summary>
        public bool Update_VerifiyFlagAssetDef(int intID, string strverifyFlag, string strUserID)
        {
            try
            {
                return oDB.DB_Update_VerifiyFlagAssetDef(intID,
                    strverifyFlag, strUserID);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }


        /// <summary>
        /// Insert, Update or Delete Asset Definitions
        /// </summary>
        public bool InsertUpdateAssetDefDetails_Collateral_AssetDef(string ShowExtraFieldforChineasesupport,
            string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef,
            string Global_Server_Date, string userID, string strLendingRatioYN_VALBETRO, int? EntityId = null)
        {
            try
            {
                // The literal null sits in the argument slot between the lending-ratio flag and
                // EntityId, so service callers can never supply that data-layer value; EntityId
                // stays null unless the caller passes one.
                return oDB.DB_InsertUpdateAssetDefDetails_Collateral(ShowExtraFieldforChineasesupport
                    , strUseNDFField, I_InsertUpdateType, IUdt_AssetDef,
                    Global_Server_Date, userID, strLendingRatioYN_VALBETRO, null, EntityId);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Forwards the maker-checker setting with the record so the data layer can decide how the
        /// insert or update is applied; as in the collateral variant, a literal null fills the slot
        /// before EntityId.
        /// </summary>
        public bool InsertUpdateAssetDefDeatis_AssetDef_EQC(string ShowExtraFieldforChineasesupport,
            string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef,
            string StrUseMakerCheckerInAssetDef, string userID, int? EntityId = null)
        {
            try
            {
                return oDB.DB_InsertUpdateAssetDefDetails_EQC(ShowExtraFieldforChineasesupport,
                    strUseNDFField, I_InsertUpdateType, IUdt_AssetDef,
                    StrUseMakerCheckerInAssetDef, userID,
                    null, EntityId);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        public DCAssetDef_EQC tempDCAssetDef_EQC(DCAssetDef_EQC IUdt_AssetDef)
        {

            try
            {

                return IUdt_AssetDef;


            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Asset Definition
        /// </summary>
        public DCGetAllAssetDeatils_EQC[] GetAllAssetDeatils_AssetDef_EQC(
            string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport,
            string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData, string filter, string Pageno, string RowsPerPage)
        {
            try
            {
                DataTable dtbl = null;

                // Only the maker-mode flag, view setting, filter text and the paging values reach
                // the query; Pageno and RowsPerPage are passed as strings, so any numeric
                // conversion happens in the data layer.
                dtbl = oDB.DB_GetAllAssetDeatils_EQC(isMakerModeON, StrViewData, filter, Pageno, RowsPerPage);

                // A null table and a zero-row table both give null, never an empty array, so
                // clients must treat null as "no rows found".
                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    // The ToList extension builds one DCGetAllAssetDeatils_EQC per row; for
                    // example, a page that comes back with 25 rows becomes an array of 25
                    // elements, in row order.
                    var dtList = dtbl.ToList<DCGetAllAssetDeatils_EQC>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }


        /// <summary>
        /// The optional identifier filters (asset, Mure, Bloomberg, RIC, ISIN, sector, sub-sector)
        /// default to null and are forwarded unchanged, so each omitted one reaches the data layer
        /// as null.
        /// </summary>
        public DCGetAssetDeatilsWithFilter_EQC[] GetAssetDeatilsWithFilter_AssetDef_EQC(
            string MarketType, string AssetType, string strActiveFlag, string Code,
            string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport,
            string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData,
            string AssetCode = null, string MureCode = null, string BloombergCode = null, string RICCode = null,
            string ISIN = null, string Sector = null, string SubSector = null)
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_GetAssetDeatilsWithFilter_EQC(MarketType, AssetType, strActiveFlag,
                Code, _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
              ShowExtraFieldforChineasesupport, strUseNDFField, StrUseMakerCheckerInAssetDef, isMakerModeON, StrViewData,
              AssetCode, MureCode, BloombergCode,
              RICCode, ISIN, Sector, SubSector);
                // A null table and a zero-row table both give null, which follows the convention
                // of the other readers.
                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<DCGetAssetDeatilsWithFilter_EQC>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Lookup list of market types as code/value pairs; it has the same null-for-empty contract
        /// as the other CVPair readers.
        /// </summary>
        public CVPair[] getMarketType()
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_getMarketType();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Lookup list of asset types; a null or empty table gives null.
        /// </summary>
        public CVPair[] getAssetType()
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_getAssetType();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }
        /// <summary>
        /// Lookup list of quoted-against values; a null or empty table gives null.
        /// </summary>
        public CVPair[] GetQuotedAgainst()
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_GetQuotedAgainst();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var listCommon = dtbl.ToList<CVPair>();
                    return listCommon.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Lookup list of countries; a null or empty table gives null.
        /// </summary>
        public CVPair[] GetCountry()
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_GetCountry();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Unlike the sibling lookups, this one has no row-count check, so a zero-row table is
        /// handed to ToList instead of turning into null.
        /// </summary>
        public CVPair[] GetCity()
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_GetCity();

                if (dtbl == null)
                    return null;

                // For an empty table the result is whatever ToList builds from zero rows, not the
                // null that GetCountry or GetSubSector would return.
                var dtList = dtbl.ToList<CVPair>();
                return dtList.ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Lookup list of sub-sectors; a null or empty table gives null.
        /// </summary>
        public CVPair[] GetSubSector()
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_GetSubSector();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// The filter string is passed to the data layer as is; this method does no parsing or
        /// escaping.
        /// </summary>
        public DCGetAssetDeatils_EQC[] GetAssetDeatils_EQC(string filter)
        {

            try
            {
                DataTable dtbl = null;
                // There is no null check on the table here; a null result surfaces as a
                // PelroRioServiceException through the catch.
                dtbl = oDB.DB_GetAssetDeatils_EQC(filter);

                // Zero rows give null, the same as in the other array readers.
                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<DCGetAssetDeatils_EQC>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }


        /// <summary>
        /// Returns the asset group list used for pair crosses as code/value pairs; a null or empty
        /// table gives null.
        /// </summary>
        public CVPair[] GetAssetGroupDetails_PairCrosses()
        {
            try
            {
                DataTable dtbl = null;
                dtbl = oDB.DB_GetAssetGroupDetails();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Reads the cross-definition priority rows for one currency pair through the data-layer
        /// method spelled DB_Read_CrsosDef_CcyPair_Data; a null or empty result gives null.
        /// </summary>
        public DCAssetCrossPrioOrderDetails[] DB_Read_CrossDef_CcyPair_Data(string I_strPair)
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_Read_CrsosDef_CcyPair_Data(I_strPair);

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<DCAssetCrossPrioOrderDetails>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// The rate comes back as a double straight from the data layer; ManualEntryOnOff and hwnd
        /// default to 0 when the caller omits them.
        /// </summary>
        public double DB_GetFXRate(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0)
        {
            try
            {
                return oDB.DB_GetFXRate(strCcy1, strCcy2, ManualEntryOnOff, hwnd);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Lookup list of industry sectors; a null or empty table gives null.
        /// </summary>
        public CVPair[] GetIndustrySector()
        {
            try
            {
                DataTable dtbl = null;
                dtbl = oDB.DB_GetIndustrySector();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Lookup list for the sector field; a null or empty table gives null.
        /// </summary>
        public CVPair[] GetSectorFieldData()
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_GetSectorFieldData();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Maps rows to DC_CommonData rather than CVPair, but has the same null-for-empty contract.
        /// </summary>
        public DC_CommonData[] GetStockTypeFieldData()
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_GetStockTypeFieldData();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<DC_CommonData>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Rows from the equity class master map to DCEquityClassMaster; a null or empty table
        /// gives null.
        /// </summary>
        public DCEquityClassMaster[] DB_EquityClassMaster()
        {
            try
            {
                DataTable dtbl = null;
                dtbl = oDB.DB_EquityClassMaster();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<DCEquityClassMaster>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// The entity id is forwarded as a string.
        /// </summary>
        public CVPair[] DB_GetVolTheme(string StrEntityID)
        {
            try
            {
                DataTable dtbl = null;
                dtbl = oDB.DB_GetVolTheme(StrEntityID);

                // There is no null check here, so a null table raises a NullReferenceException at
                // this line, which reaches the client wrapped in PelroRioServiceException.
                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Returns the data layer's answer on whether the named column exists in the named table;
        /// both names are passed unchanged.
        /// </summary>
        public bool GetIsColumnExists_AssetDef(string strTblName, string strFieldName)
        {
            try
            {
                return oDB.DB_IsColumnExists(strTblName, strFieldName);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Existence check that takes a database name, table, field, value and a where-condition
        /// string; all are handed to the data layer as raw strings.
        /// </summary>
        public bool IsValueExistDefinitionDBName(string I_strDBName, string I_strTableName,
            string I_strFieldName, string I_strFieldValue, string I_strWhereCond)
        {
            try
            {
                return oDB.IsValueExistDefinitionDBName(I_strDBName, I_strTableName,
                     I_strFieldName, I_strFieldValue, I_strWhereCond);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Same shape as IsValueExistDefinitionDBName, except that the fifth argument is a field id
        /// value instead of a where condition.
        /// </summary>
        public bool IsValueExistForAliasDefinitionDBName(string I_strDBName, string I_strTableName,
            string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue)
        {
            try
            {
                return oDB.IsValueExistForAliasDefinitionDBName(I_strDBName, I_strTableName,
                     I_strFieldName, I_strFieldValue, I_strFieldIdValue);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Looks up the currency-pair ids for an asset definition.
        /// </summary>
        public CVPair[] DB_Get_AssetDef_CcyPair_Id(string strAssetDef)
        {
            try
            {
                DataTable dtbl = null;
                dtbl = oDB.DB_Get_AssetDef_CcyPair_Id(strAssetDef);

                // As in DB_GetVolTheme, a null table fails here and is rethrown wrapped, while
                // zero rows give null.
                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Records a log entry for an asset definition action; the action type, host IP, user and
        /// the date text are all strings supplied by the caller.
        /// </summary>
        public bool DB_Update_AssetDef_Log_EQC(string ID, string strIUDType, string strCurrentHostIPAddress,
            string StrUserID, string StrNowDate)
        {
            try
            {
                return oDB.DB_Update_AssetDef_Log_EQC(ID, strIUDType, strCurrentHostIPAddress, StrUserID, StrNowDate);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Reads the cross-definition id for a pair; a null or empty table gives null.
        /// </summary>
        public CVPair[] DB_Get_CrossDef_CcyPair_Id(string I_strCcyPair)
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_Get_CrossDef_CcyPair_Id(I_strCcyPair);

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Takes the two asset codes of a cross and returns the matching vol theme codes.
        /// </summary>
        public CVPair[] DB_GetVolThemeCodeForCrossdef(string strAsset1, string StrAsset2)
        {
            try
            {
                DataTable dtbl = oDB.DB_GetVolThemeCodeForCrossdef(strAsset1, StrAsset2);
                // There is no null or row-count check: a null table becomes a wrapped exception,
                // and zero rows give whatever ToList builds from an empty table.
                return dtbl.ToList<CVPair>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }


        /// <summary>
        /// Forwards several configuration flags as strings, together with the insert/update type,
        /// the cross definition and its id lngCDId, in the same order as the data-layer signature.
        /// </summary>
        public bool InsertUpdate_PairCrosses(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
         string strCaptureExternalOptionPositionSystemStaticField1, string strCaptureExternalCodeForYearBasis, string strUsePairLevelDeltaHedgeSpotSpread,
         string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote,
         string strUseNDFField)
        {
            try
            {
                return oDB.DB_InsertUpdateCrossDefDetails(strShowCutOffTimeOnCrodssDef, strFXBOS_ShowAdditional_Fields_For_EQ_AssetType,
                     strCaptureExternalOptionPositionSystemStaticField1, strCaptureExternalCodeForYearBasis, strUsePairLevelDeltaHedgeSpotSpread,
                     I_InsertUpdateType, IUdt_CrossDef, lngCDId, UseSpotTwoWayQuote, strUseNDFField);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Returns the data layer's long result directly and does not interpret it.
        /// </summary>
        public long DB_InsertUpdate_RatesSpotBidAsk(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef)
        {
            try
            {
                return oDB.DB_InsertUpdate_RatesSpotBidAsk(I_InsertUpdateType, mUdf_CrossDef);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Alias-existence check against the rates database; it has the same five-string shape as
        /// the definition and DCD variants.
        /// </summary>
        public bool IsValueExistForAliasRatesDBName(string I_strDBName, string I_strTableName,
            string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue)
        {
            try
            {
                return oDB.IsValueExistForAliasRatesDBName(I_strDBName, I_strTableName,
                     I_strFieldName, I_strFieldValue, I_strFieldIdValue);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }


        }

        /// <summary>
        /// Writes the spot rate for a pair cross according to the insert/update type and returns
        /// the data layer's bool.
        /// </summary>
        public bool InsertUpdate_RatesSpotRate_PairCrosses(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef)
        {
            try
            {
                return oDB.DB_InsertUpdate_RatesSpotRatePairCrosses(I_InsertUpdateType, mUdf_CrossDef);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Alias-existence check against the DCD database; the arguments are passed unchanged.
        /// </summary>
        public bool IsValueExistForAliasDCDDBName(string I_strDBName, string I_strTableName,
            string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue)
        {
            try
            {
                return oDB.IsValueExistForAliasDCDDBName(I_strDBName, I_strTableName,
                     I_strFieldName, I_strFieldValue, I_strFieldIdValue);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Inserts or updates a DCD asset given its code, name and asset type, all as strings.
        /// </summary>
        public bool DB_InsertUpdate_DCDAssets(string I_InsertUpdateType, string I_strCode,
            string I_strName, string I_strAssetType)
        {
            try
            {
                return oDB.DB_InsertUpdate_DCDAssets(I_InsertUpdateType, I_strCode,
                  I_strName, I_strAssetType);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Currency fields such as the unit and the days in the year arrive as strings and reach
        /// the data layer unparsed.
        /// </summary>
        public bool DB_InsertUpdate_DCD_CurrencyDetails(string strCurrencyName, string strCurrencyMnemonic,
            string strCurrencyUnit, string strCurrencyDaysInYear, string strCurrencyActivationFlag)
        {
            try
            {
                return oDB.DB_InsertUpdate_DCD_CurrencyDetails(strCurrencyName, strCurrencyMnemonic,
               strCurrencyUnit, strCurrencyDaysInYear, strCurrencyActivationFlag);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Saves a DCD currency pair with its deposit and alternate currencies and its activation
        /// flag.
        /// </summary>
        public bool DB_InsertUpdate_DCD_CurrencyPair(string strCurrencyPairId, string strCurrencyDeposit,
            string strCurrencyAlternate, string strCurrencyPairActivationFlag)
        {
            try
            {
                return oDB.DB_InsertUpdate_DCD_CurrencyPair(strCurrencyPairId, strCurrencyDeposit,
               strCurrencyAlternate, strCurrencyPairActivationFlag);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        /// <summary>
        /// Takes the same arguments as DB_ActDeactAssetDef but calls the data layer's
        /// DB_ActivateDeactivateAssetDef.
        /// </summary>
        public bool DB_ActivateDeactivateAssetDef(int intID, string strADFlag,
            string strStanderdPair, string strReversePair)
        {
            try
            {
                return oDB.DB_ActivateDeactivateAssetDef(intID, strADFlag,
                    strStanderdPair, strReversePair);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }


        /// <summary>
        /// Lookup list of note exchanges; a null or empty table gives null.
        /// </summary>
        public CVPair[] GetNoteExchange_AssetDef()
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_GetNoteExchange();

                if (dtbl == null)
                    return null;

                if (dtbl.Rows.Count > 0)
                {
                    var dtList = dtbl.ToList<CVPair>();
                    return dtList.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        public bool DB_Update_AssetDef_Details(DCAssetDef_Details[] I_udtAssetDef, string I_strIUDTYPE,
            bool Rate_Interpolation_Basis)
        {
            try
            {
                return true;
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        public bool Update_CrossDef_Details(string strSaveAdditionalFieldInDCDDeals, DCPairCrossDef[] I_udtCrossDef,
            string strSaveAdditionalFieldsInDCDDeals, int intIndex = 0)
        {
            try
            {
                return true;
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }

        }

        public bool DB_InsertUpdateEQTables(DCAssetDef_EQC objData, string sUserId, string sEntityId)
        {
            try
            {
                // Wraps the single object in a one-element array so ToDataTable can produce a
                // one-row table for the data layer.
                DCAssetDef_EQC[] oArr = new DCAssetDef_EQC[1];
                oArr[0] = objData;
                // The user id and entity id travel alongside the table as separate strings instead
                // of as columns in it.
                return oDB.DB_InsertUpdateEQTables(oArr.ToDataTable<DCAssetDef_EQC>(), sUserId, sEntityId);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Unlike the array readers, this method never returns null for missing data: with no rows
        /// the client gets a new DCIPOShareDetails whose properties are left at their defaults.
        /// </summary>
        public DCIPOShareDetails GetIPOShareDetails(string sCode)
        {
            try
            {
                // There is no null check on the table; a null result fails at the row count and is
                // rethrown wrapped.
                DataTable dtbl = oDB.DB_GetIPOShareDetails(sCode);
                DCIPOShareDetails oRes = new DCIPOShareDetails();
                // Only the first row is read; any further rows are ignored.
                if (dtbl.Rows.Count > 0)
                {
                    // Each date cell is read as text and then passed to Core_Date.PelroRioDate; a
                    // DBNull cell becomes an empty string through ToString before that conversion.
                    oRes.CloseDate = Core_Date.PelroRioDate(dtbl.Rows[0]["CloseDate"].ToString());
                    // The price fields and PriceList are copied as strings without any numeric
                    // conversion.
                    oRes.IssuePrice = dtbl.Rows[0]["IssuePrice"].ToString();
                    oRes.MaxPrice = dtbl.Rows[0]["MaxPrice"].ToString();
                    oRes.MinPrice = dtbl.Rows[0]["MinPrice"].ToString();
                    oRes.OpenDate = Core_Date.PelroRioDate(dtbl.Rows[0]["OpenDate"].ToString());
                    oRes.PriceList = dtbl.Rows[0]["PriceList"].ToString();
                    oRes.PrimaryMarket = dtbl.Rows[0]["PrimaryMarket"].ToString();
                    oRes.SettlementDate = Core_Date.PelroRioDate(dtbl.Rows[0]["SettlementDate"].ToString());
                }
                return oRes;
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Returns the variations for one code; there is no null or empty check, so a null table
        /// ends in the catch below.
        /// </summary>
        public DC_AssetVariations[] GetAssetVariation(string MurexCode)
        {

            try
            {
                DataTable dt = oDB.DB_GetAssetVariation(MurexCode);
                return dt.ToList<DC_AssetVariations>().ToArray();
            }
            catch (Exception exception)
            {
                // Only the message is logged here; the full exception travels to the client
                // wrapped in PelroRioServiceException.
                oLogger.LogErrorMessage(exception.Message);
                throw new PelroRioServiceException(exception);
            }

        }

        public bool AddAssetVariation(DC_AssetVariations assetVariations)
        {
            try
            {
                // Returns the data layer's result for the insert; on failure the message is logged
                // before the exception is wrapped.
                return oDB.DB_InsertAssetVariation(assetVariations);
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.Message);
                throw new PelroRioServiceException(exception);
            }
        }

        public bool UpdateAssetVariation(DC_AssetVariations assetVariations)
        {
            try
            {
                // Update counterpart of AddAssetVariation; it follows the same log-then-wrap
                // pattern on failure.
                return oDB.DB_UpdateAssetVariation(assetVariations);
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.Message);
                throw new PelroRioServiceException(exception);
            }
        }

        public bool DeleteAssetVariation(int ID)
        {
            try
            {
                // Deletes by numeric id; on failure the message is logged and the exception is
                // wrapped.
                return oDB.DB_DeleteAssetVariation(ID);
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.Message);
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Changes the caller's fields object: when maturities are given, its MaxMaturity is
        /// overwritten before the row is saved.
        /// </summary>
        public bool UpdateUnderlyings(DC_Underlying_AdditionalFields fields, DC_MaxMaturityForUnderlyings[] maturities)
        {
            try
            {
                DataTable dtbl;
                string strTenorData;

                //Convert maturities into a single string to be saved in MaxMaturity Column
                // Format:: EQD:1m,EQD:3m,EQD:6m
                if (maturities != null && maturities.Length > 0)
                {
                    // Builds one Product:Tenor entry per maturity in array order; for example,
                    // {EQD, 1m} and {EQD, 3m} become "EQD:1m" and "EQD:3m", which are then joined
                    // as "EQD:1m,EQD:3m".
                    string[] tenors = new string[maturities.Length];
                    for (int i = 0; i < maturities.Length; i++)
                    {
                        tenors[i] = maturities[i].Product + ":" + maturities[i].Tenor;
                    }
                    strTenorData = string.Join(",", tenors);
                    // When maturities is null or empty, this step is skipped and MaxMaturity keeps
                    // whatever value the caller sent.
                    fields.MaxMaturity = strTenorData;
                }

                //Convert updated data to data table
                dtbl = new List<DC_Underlying_AdditionalFields> { fields }.ToDataTable<DC_Underlying_AdditionalFields>();

                // The data layer receives a one-row table built from the updated fields object.
                return oDB.DB_UpdateUnderlyings(dtbl);
            }
            catch (Exception exception)
            {
                oLogger.LogErrorMessage(exception.Message);
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Returns the given logger if it is already set; otherwise it builds one from the LOG
        /// section of the INI reader, using the directory part of ServiceLogPath together with
        /// LogLevel and WriteLogFileFormat.
        /// </summary>
        internal static Logger InitializeClassObject(Logger oLogger)
        {
            if (object.ReferenceEquals(oLogger, null))
            {
                try
                {
                    // Path.GetDirectoryName keeps only the folder of the configured path, for
                    // example "logs\service.log" becomes "logs".
                    oLogger = new Logger("", "MPG", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                   false, PELRORIO_INI_READER.Instance().Read("LOG", "LogLevel", ""), PELRORIO_INI_READER.Instance().Read("LOG", "WriteLogFileFormat", ""));
                    // The comparison is case-sensitive, so only "YES" or "Y" turns on size
                    // control; "yes" leaves it off, and a missing key falls back to "NO".
                    if (PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "YES" ||
                        PELRORIO_INI_READER.Instance().Read("LOG", "ControlLogFileGrowth", "NO") == "Y")
                    {
                        // The size limit in kilobytes defaults to 1024; a value that is not
                        // numeric makes Convert.ToInt32 throw, which sends control to the fallback
                        // logger below.
                        oLogger.SetLogSizeControlParams(true, Convert.ToInt32(PELRORIO_INI_READER.Instance().Read("LOG", "MaximumSizeAllowedForLogFileInKiloBytes", "1024")));
                    }
                    return oLogger;
                }
                catch (Exception)
                {
                    // If any part of the configured setup throws, a logger with level DEBUG and
                    // format INTERNAL is built instead; it still reads ServiceLogPath, and an
                    // exception here is not caught, so it leaves the constructor.
                    oLogger = new Logger("", "", "", Path.GetDirectoryName(PELRORIO_INI_READER.Instance().Read("LOG", "ServiceLogPath", "")),
                   false, "DEBUG", "INTERNAL");
                    return oLogger;
                }
            }
            else
            {
                return oLogger;
            }
        }

        public bool DB_Insert_QuotepadUnderlyings(string responseJSON, string DealRef, string Product_Code, string Template_Code, string Event_Code,
        string UCP_Template_Id, string App_UID, string Entity_Id, string UCPTokenId, string UCPButtonId, string responseTemplateContent)
        {
            try

            {
                // The response JSON and template content are forwarded as raw strings; this method
                // does not parse or check them.
                return oDB.DB_Insert_QuotepadUnderlyings(responseJSON, DealRef, Product_Code, Template_Code, Event_Code,
        UCP_Template_Id, App_UID, Entity_Id, UCPTokenId, UCPButtonId, responseTemplateContent);
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        public bool DB_dummymethod(DC_QuotepadUnderlyingsJSONDataResponse[] dummydata)
        {
            try

            {
                return true;
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

        /// <summary>
        /// Returns the entity codes for a login and entity id.
        /// </summary>
        public DC_EntityCodes[] GetEntityCodes(string LoginID, string EntityID)
        {
            try
            {
                DataTable dtbl = null;

                dtbl = oDB.DB_GetEntityCodes(LoginID, EntityID);

                // A null table and a zero-row table are handled in one check, and both give null.
                if (dtbl == null || dtbl.Rows.Count == 0)
                    return null;

                return dtbl.ToList<DC_EntityCodes>().ToArray();
            }
            catch (Exception exception)
            {
                throw new PelroRioServiceException(exception);
            }
        }

    }
}

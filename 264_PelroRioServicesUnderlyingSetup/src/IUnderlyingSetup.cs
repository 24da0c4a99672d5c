/*
 * Declares a WCF service contract through which clients read, create, update, activate, verify and
 * reject asset definitions, pair crosses, DCD currency data and asset variations, and fetch lookup
 * lists as CVPair arrays. It is only an interface, so it holds no state and sets no call order.
 * Implementations and clients share nothing but these signatures and the DC types they pass. Most
 * write operations report their outcome as a bool, and reads return arrays of DC types.
 */
using System.Xml.Serialization;
using PelroRio.Services.MarketServices.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.UnderlyingSetup
{
  /// <summary>
  /// ServiceContract makes WCF expose this interface as one service. With no access modifier the
  /// interface is internal, so only its own assembly can implement it or call it directly.
  /// </summary>
  [ServiceContract()]
  interface IUnderlyingSetup
  {
    /// <summary>
    /// Each method marked OperationContract becomes a service operation under its method name. WCF
    /// needs those names to be unique within a contract, so a new overload of an existing name
    /// would need its own Name in the attribute.
    /// </summary>
    [OperationContract()]
    bool DB_ActDeactAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair);
    /// <summary>
    /// StrCode defaults to "" and is the only optional parameter here. The C# compiler fills in
    /// that value at any call site that binds to this interface and leaves the argument out.
    /// </summary>
    [OperationContract()]
    bool DB_ActDeactAssetDef_EQC(int intID, string strADFlag, string strStanderdPair, string strReversePair, string strLendingRatioYN_HLBS, string StrCode = "");
    [OperationContract()]
    bool Update_RejectFlagAssetDef_MIDENO(int intID, string Rejected_YN, string Rejected_At, string Rejected_By);
    [OperationContract()]
    bool Update_VerifiyFlagAssetDef(int intID, string strverifyFlag, string strUserID);

    /// <summary>
    /// EntityId is a nullable int that defaults to null, so callers can leave out the entity. The
    /// record itself travels in IUdt_AssetDef, and I_InsertUpdateType is passed alongside it as a
    /// string.
    /// </summary>
    [OperationContract()]
    bool InsertUpdateAssetDefDetails_Collateral_AssetDef(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, string Global_Server_Date, string userID, string strLendingRatioYN_HLBS, int? EntityId = null);

    [OperationContract()]
    bool InsertUpdateAssetDefDeatis_AssetDef_EQC(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, string StrUseMakerCheckerInAssetDef, string userID, int? EntityId = null);
    [OperationContract()]
    DCAssetDef_EQC tempDCAssetDef_EQC(DCAssetDef_EQC IUdt_AssetDef);
    /// <summary>
    /// Pageno and RowsPerPage are strings, not numbers. Any parsing or range checks on them happen
    /// in the implementation, not in this contract.
    /// </summary>
    [OperationContract()]
    DCGetAllAssetDeatils_EQC[] GetAllAssetDeatils_AssetDef_EQC(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData, string filter, string Pageno, string RowsPerPage);
    /// <summary>
    /// Every parameter from AssetCode through SubSector defaults to null. A caller can therefore
    /// set only the filters it needs, with its arguments bound by name.
    /// </summary>
    [OperationContract()]
    DCGetAssetDeatilsWithFilter_EQC[] GetAssetDeatilsWithFilter_AssetDef_EQC(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData, string AssetCode = null, string MureCode = null,
    string BloombergCode = null, string RICCode = null, string ISIN = null, string Sector = null, string SubSector = null);

    /// <summary>
    /// This lookup and the similar CVPair-returning methods below take no arguments and return
    /// whole lists.
    /// </summary>
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] getMarketType();
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] getAssetType();
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] GetQuotedAgainst();
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] GetCountry();
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] GetCity();
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] GetSubSector();
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] GetIndustrySector();
    [OperationContract()]
    DCGetAssetDeatils_EQC[] GetAssetDeatils_EQC(string filter);
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] GetAssetGroupDetails_PairCrosses();
    [OperationContract()]
    DCAssetCrossPrioOrderDetails[] DB_Read_CrossDef_CcyPair_Data(string I_strPair);
    /// <summary>
    /// ManualEntryOnOff and hwnd both default to 0, so a caller can ask for a rate with only the
    /// two currency codes. The result is a plain double.
    /// </summary>
    [OperationContract()]
    double DB_GetFXRate(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0);
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] GetSectorFieldData();
    [OperationContract()]
    DC_CommonData[] GetStockTypeFieldData();
    [OperationContract()]
    DCEquityClassMaster[] DB_EquityClassMaster();
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] DB_GetVolTheme(string StrEntityID);
    [OperationContract()]
    bool GetIsColumnExists_AssetDef(string strTblName, string strFieldName);

    [OperationContract()]
    bool IsValueExistDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond);

    [OperationContract()]
    bool IsValueExistForAliasDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue);
    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] DB_Get_AssetDef_CcyPair_Id(string strAssetDef);
    [OperationContract()]
    bool DB_Update_AssetDef_Log_EQC(string ID, string strIUDType, string strCurrentHostIPAddress, string StrUserID, string StrNowDate);

    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] DB_Get_CrossDef_CcyPair_Id(string I_strCcyPair);

    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] DB_GetVolThemeCodeForCrossdef(string strAsset1, string StrAsset2);

    [OperationContract()]
    bool InsertUpdate_PairCrosses(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strCaptureExternalCodeForYearBasis, string strUsePairLevelDeltaHedgeSpotSpread, string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField);
    /// <summary>
    /// Unlike the bool-returning writes around it, this operation returns a long. It takes the same
    /// insert/update type string and DCPairCrossesReq shape as
    /// InsertUpdate_RatesSpotRate_PairCrosses.
    /// </summary>
    [OperationContract()]
    long DB_InsertUpdate_RatesSpotBidAsk(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef);

    [OperationContract()]
    bool IsValueExistForAliasRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue);

    [OperationContract()]
    bool InsertUpdate_RatesSpotRate_PairCrosses(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef);

    [OperationContract()]
    bool IsValueExistForAliasDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue);
    [OperationContract()]
    bool DB_InsertUpdate_DCDAssets(string I_InsertUpdateType, string I_strCode, string I_strName, string I_strAssetType);
    [OperationContract()]
    bool DB_InsertUpdate_DCD_CurrencyDetails(string strCurrencyName, string strCurrencyMnemonic, string strCurrencyUnit, string strCurrencyDaysInYear, string strCurrencyActivationFlag);
    [OperationContract()]
    bool DB_InsertUpdate_DCD_CurrencyPair(string strCurrencyPairId, string strCurrencyDeposit, string strCurrencyAlternate, string strCurrencyPairActivationFlag);

    [OperationContract()]
    bool DB_ActivateDeactivateAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair);

    [OperationContract()]
    PelroRio.DataContracts.CVP.CVPair[] GetNoteExchange_AssetDef();
    /// <summary>
    /// Takes an array of DCAssetDef_Details in a single call together with one shared I_strIUDTYPE.
    /// The Rate_Interpolation_Basis flag is a bool, not a string.
    /// </summary>
    [OperationContract()]
    bool DB_Update_AssetDef_Details(DCAssetDef_Details[] I_udtAssetDef, string I_strIUDTYPE, bool Rate_Interpolation_Basis);
    /// <summary>
    /// intIndex defaults to 0 when the caller leaves it out. The method takes two string parameters
    /// with nearly the same name, strSaveAdditionalFieldInDCDDeals and
    /// strSaveAdditionalFieldsInDCDDeals, and they differ only by an "s".
    /// </summary>
    [OperationContract()]
    bool Update_CrossDef_Details(string strSaveAdditionalFieldInDCDDeals, DCPairCrossDef[] I_udtCrossDef, string strSaveAdditionalFieldsInDCDDeals, int intIndex = 0);

    [OperationContract()]
    bool DB_InsertUpdateEQTables(DCAssetDef_EQC objData, string sUserId, string sEntityId);

    [OperationContract()]
    DCIPOShareDetails GetIPOShareDetails(string sCode);

    /// <summary>
    /// Asset variations are read by MurexCode. Add and update take the whole DC_AssetVariations
    /// record, while delete takes only the integer ID.
    /// </summary>
    [OperationContract()]
    DC_AssetVariations[] GetAssetVariation(string MurexCode);

    [OperationContract()]
    bool AddAssetVariation(DC_AssetVariations assetVariations);

    [OperationContract()]
    bool UpdateAssetVariation(DC_AssetVariations assetVariations);

    [OperationContract()]
    bool DeleteAssetVariation(int ID);

    [OperationContract()]
    bool UpdateUnderlyings(DC_Underlying_AdditionalFields fields, DC_MaxMaturityForUnderlyings[] maturities);

    /// <summary>
    /// Every value, including the response JSON and the template content, is passed as a separate
    /// string parameter. The only result is a bool.
    /// </summary>
    [OperationContract()]
    bool DB_Insert_QuotepadUnderlyings(string responseJSON,string DealRef,string Product_Code,string Template_Code,string Event_Code,string UCP_Template_Id,string App_UID,string Entity_Id,string UCPTokenId,string UCPButtonId, string responseTemplateContent);
        /// <summary>
        /// This method has no OperationContract, so WCF leaves it out of the service's operations.
        /// Only code that implements or calls the interface in-process can reach it.
        /// </summary>
        bool DB_dummymethod(DC_QuotepadUnderlyingsJSONDataResponse[] dummydata);

    /// <summary>
    /// Takes both LoginID and EntityID and returns an array of DC_EntityCodes.
    /// </summary>
    [OperationContract()]
    DC_EntityCodes[] GetEntityCodes(string LoginID, string EntityID);

  }
}

using PelroRio.DataContracts.CVP;
using PelroRio.Services.MarketData.SpreadEngine.DataContract;
using PelroRio.Services.MarketData.DataContract;
using PelroRio.Services.MarketServices.SpreadEngine;
using PelroRio.Services.MarketServices.SpreadEngine.DataContract;
using PelroRio.Services.MarketServices.DataContract;
using System;
using System.Data;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.MarketServices.SpreadEngine
{
    /// <summary>
    /// WCF exposes every member of this interface as a separate operation. Each operation name must
    /// be unique within the contract, so adding a C# overload with an existing name needs an
    /// explicit OperationContract Name.
    /// </summary>
    [ServiceContract]
    public interface IMarketSpreadEngine
    {
        [OperationContract]
        DCGetAssetDeatils[] GetAssetDeatils();
        [OperationContract]
        DCGetAllAssetDeatils[] GetAllAssetDeatils_AssetDef(String _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField);
        [OperationContract]
        CVPair[] GetNoteExchange_AssetDef();
        [OperationContract]
        DCGetAssetDeatilsWithFilter[] GetAssetDeatilsWithFilter_AssetDef(string MarketType, string AssetType, string strActiveFlag, string Code, String _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField);
        [OperationContract]
        bool DB_ActivateDeactivateAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair);
        [OperationContract]
        bool GetIsColumnExists_AssetDef(string strTblName, string strFieldName);
        [OperationContract]
        bool IsValueExistDefinitionDBName(String I_strDBName, String I_strTableName, String I_strFieldName, String I_strFieldValue, String I_strWhereCond);
        [OperationContract]
        bool IsValueExistRatesDBName(String I_strDBName, String I_strTableName, String I_strFieldName, String I_strFieldValue, String I_strWhereCond);
        [OperationContract]
        bool IsValueExistForAliasRatesDBName(String I_strDBName, String I_strTableName, String I_strFieldName, String I_strFieldValue, String I_strFieldIdValue);
        [OperationContract]
        bool IsValueExistForAliasDCDDBName(String I_strDBName, String I_strTableName, String I_strFieldName, String I_strFieldValue, String I_strFieldIdValue);
        [OperationContract]
        bool IsValueExistForAliasDefinitionDBName(String I_strDBName, String I_strTableName, String I_strFieldName, String I_strFieldValue, String I_strFieldIdValue);
#if MISSING_IN_CODE // its data layer takes another contract (DCAssetDef_Temp_EQC) and more arguments than it passes (see README)
        [OperationContract]
        bool InsertUpdateAssetDefDeatis_AssetDef(string ShowExtraFieldforChineasesupport, string strUseNDFField, String I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, Int64 _EntityID);
#endif
#if MISSING_IN_CODE // its data layer takes another contract (DCAssetDef_Temp_EQC) and more arguments than it passes (see README)
        [OperationContract]
        bool InsertUpdateAssetDefDetails_Collateral_AssetDef(string ShowExtraFieldforChineasesupport, string strUseNDFField, String I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, string Global_Server_Date, string userID, string strLendingRatioYN_VALBETRO);
#endif
        [OperationContract]
        bool DB_Update_AssetDef_Log(string ID, string strIUDType = "", string strCurrentHostIPAddress = "", string StrUserID = "", string StrNowDate = "");
        [OperationContract]
        CVPair[] DB_Get_AssetDef_CcyPair_Id(string strAssetDef);
        [OperationContract]
        CVPair[] DB_Get_CrossDef_CcyPair_Id(string I_strCcyPair);
        [OperationContract]
        CVPair[] DB_GetVolThemeCodeForCrossdef(string strAsset1, string StrAsset2);
        [OperationContract]
        CVPair[] DB_GetVolTheme(string StrEntityID);
        [OperationContract]
        long DB_InsertUpdate_RatesSpotBidAsk(String I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef);
        [OperationContract]
        bool DB_InsertUpdate_DCDAssets(String I_InsertUpdateType, String I_strCode, String I_strName, String I_strAssetType);
        [OperationContract]
        DCEquityClassMaster[] DB_EquityClassMaster();
        [OperationContract]
        DCAssetCrossPrioOrderDetails[] DB_Read_CrossDef_CcyPair_Data(string I_strPair);
        [OperationContract]
        CVPair[] DB_getBloombergandISINCode(string Id);
        [OperationContract]
        bool InsertUpdate_PairCrosses(string strShowCutOffTimeOnCrodssDef, String strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, String strCaptureExternalOptionPositionSystemStaticField1, String strCaptureExternalCodeForYearBasis, String strUsePairLevelDeltaHedgeSpotSpread, String I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, Int64 lngCDId, String UseSpotTwoWayQuote, string strUseNDFField);
        [OperationContract]
        bool InsertUpdate_PairCrosses_Checker(string strShowCutOffTimeOnCrodssDef, String strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, String strCaptureExternalOptionPositionSystemStaticField1, String strCaptureExternalCodeForYearBasis, String strUsePairLevelDeltaHedgeSpotSpread, String I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, Int64 lngCDId, String UseSpotTwoWayQuote, string strUseNDFField);
        [OperationContract]
        bool InsertUpdate_PairCrosses_Verify(string strShowCutOffTimeOnCrodssDef, String strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, String strCaptureExternalOptionPositionSystemStaticField1, String strCaptureExternalCodeForYearBasis, String strUsePairLevelDeltaHedgeSpotSpread, String I_InsertUpdateType, DCPairCrossesReq[] IUdt_CrossDef, Int64 lngCDId, String UseSpotTwoWayQuote, string strUseNDFField);
        [OperationContract]
        bool Delete_pair_from_Crossdef_Maker_Record(DCPairCrossesReq[] IUdt_CrossDef);
        [OperationContract]
        bool DB_InsertUpdate_DCD_CurrencyDetails(string strCurrencyName, string strCurrencyMnemonic, string strCurrencyUnit, string strCurrencyDaysInYear, string strCurrencyActivationFlag);
        [OperationContract]
        bool DB_InsertUpdate_DCD_CurrencyPair(string strCurrencyPairId, string strCurrencyDeposit, string strCurrencyAlternate, string strCurrencyPairActivationFlag);
        [OperationContract]
        DCPairCrossesReq[] GetAssetCrossPrioOrderDetails_PairCrosses();
        [OperationContract]
        DCPairCrossesReq[] GetAssetCrossPrioOrderDetails_PairCrosses_Maker(string strMarketType, string strAssettype);
        [OperationContract]
        DCPairCrossesReq[] GetAssetCrossPrioOrderDetails_PairCrosses_Checker();
        [OperationContract]
        DCAllAssetCrossPrioOrderDetails[] GetAllAssetCrossPrioOrderDetails_PairCrosses(string strCaptureExternalCodeForYearBasis, String strUseNDFField, String StrSearch, String MarketType, String AssetType);
        [OperationContract]
        CVPair[] GetAssetGroupDetails_PairCrosses();
        [OperationContract]
        CVPair[] GetStaticFieldDataDetails_PairCrosses();
        [OperationContract]
        CVPair[] GetAssetIDMnemonic_PairCrosses(string I_strTableName);
        [OperationContract]
        bool ActivateDeactivate_PairCrosses(Int32 intID, string strADFlag, string strTableNAme);
        [OperationContract]
        bool InsertUpdate_RatesSpotRate_PairCrosses(String I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef);
        [OperationContract]
        bool UpdateCrossDefLog_PairCrosses(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, string StrNowDate);
        [OperationContract]
        bool InsertAuditDetails_PairCrosses(string I_strAuditDBName, string Object1, string Key, string strDate, string strTime, string SQLStatement = "", string SQLStatement2 = "", PelroRio.SVCLib.Core.DB.IFINIQDBAccess objAcc = null, string strP_IntAuditInsertID = "", string strg_SS_Time = "", string strg_DB_User = "", string strg_DB_Type = "", string strUserID = "", string strg_AP_Mode = "", string strg_AP_Path = "", string strg_SS_IP = "", string strg_SS_OS = "", string strg_ID_1 = "", string strg_ID_2 = "", string strg_ID_3 = "");
        [OperationContract]
        bool DB_Delete_Rate_Record(string I_strTableName, string I_strFieldName, string I_strFieldValue);
        [OperationContract]
        double DB_GetFXRate(string strCcy1, string strCcy2, Int64 ManualEntryOnOff = 0, Int64 hwnd = 0);
        [OperationContract]
        double DB_GetSimpleCrossRate(string strCcy1, string strCcy2);
        [OperationContract]
        bool DB_Check_Column_Exists(String I_ColumnName);
        [OperationContract]
        DCCreateLeft_RightPair_IXVITO[] CreateLeft_RightPair_IXVITO(String strCcy1, String strCcy2, String strSelOption, string I_IDCode, string I_AssetOrder);
        [OperationContract]
        DCCreateLeft_RightPair[] CreateLeft_RightPair(String strCcy1, String strCcy2, String strSelOption, string I_IDCode, string I_AssetOrder);
        [OperationContract]
        DCGetRateSetCodeDetails[] GetRateSetCodeDetails_SpotRate();
        [OperationContract]
        DCGetSpotRatesTHBDetails[] GetSpotRatesTHBDetails_SpotRate(String I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset);
        [OperationContract]
        DCUSDGetSpotRatesDetails[] GetSpotRatesDetails_SpotRate(String I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset);
        [OperationContract]
        DCGetRatesViewerDetails[] GetRatesViewerDetails_SpotRate(String I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, String UseSpotTwoWayQuote, Int64 strEntityID);
        [OperationContract]
        DCGetRatesViewerDetails[] GetHistoricalRatesViewerDetails_SpotRate(String I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, String UseSpotTwoWayQuote, string ClosingDate);
        [OperationContract]
        DCUSDGetSpotRatesDetails[] GetSpotRatesDetails_SpotRate_Fund(String I_SearchString, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset);
        [OperationContract]
        DCUSDGetSpotRatesCrossDetails_Fund[] GetPriceHistory(String I_PairCode);
        [OperationContract]
        DCUSDGetSpotRatesCrossDetails[] GetSpotRatesCrossDetails_SpotRate(String I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset);
        [OperationContract]
        DCUSDGetSpotRatesCrossDetails_Fund[] GetSpotRatesCrossDetails_SpotRate_Fund(String I_SearchString);
        [OperationContract]
        bool DB_UpdateIndexTableTHBDetails(String strShareName, String strCloseRate, string strUserName);
        [OperationContract]
        bool InsertUpdateSpotRatesTHBDetails_SpotRate(DCSpotRatesReq[] OA_udfSpotRate, int intCount, String strRatesetName, Int64 strEntityID, string strUserID);
        [OperationContract]
        bool InsertUpdateSpotRatesDetails(DCSpotRatesReq[] OA_udfSpotRate, int intCount, String strRatesetName, Int64 strEntityID, string strUserID, String strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress);
        [OperationContract]
        bool InsertUpdateSpotRatesDetails_Fund(DCSpotRatesReq[] OA_udfSpotRate, int intCount, String strRatesetName, Int64 strEntityID, string strUserID, String strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress);
        [OperationContract]
        bool InsertUpdateSpotRatesDetails_Collateral(DCSpotRatesReq[] OA_udfSpotRate, int intCount, String strRatesetName, Int64 strEntityID, string strUserID, String strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress);
        [OperationContract]
        CVPair[] GetSwapCodeDetails_SwapPoint();
        [OperationContract]
        bool InsertRatesNDFRate_SwapPoint(String strCCy, String strMaturity, String strRate, String strMode, String strBidSpot, String strAskSpot, String strBidAskFwd, string I_Id, string I_Pair, string StrTenorCode, string strRSPSwapPointsCode, string strTenorDays, string strUserID);
        [OperationContract]
        DCGetSwapCcyPairSpreadsDetails[] GetSwapCcyPairSpreadsDetails_SwapPoint(string strMM_LIBOR, string strSwapCode);
        [OperationContract]
        DCGETUpdateDayCountCcyPairSpreadsDetails[] GetUpdateDayCountCcyPairSpreadsDetails_SwapPoint(bool blnSoft_Maturity_MODE);
        [OperationContract]
        bool DB_UpdateDayCountNewDetails(string strUserID);
        [OperationContract]
        bool DB_InsertTenureINRatesSwapPointDetails(RatesSwapPoint[] I_RatesSwapPoint);
        [OperationContract]
        CVPair[] GetRatesetRatesMoneyCcyDetails_YieldCurve();
        [OperationContract]
        CVPair[] GetCheckForCommomDataDetails_YieldCurve(bool I_blnCloseDbCon, bool blnSoft_Maturity_MODE);
        [OperationContract]
        CVPair[] GetQuotedDaysDetails_YieldCurve(bool blnSoft_Maturity_MODE);
        [OperationContract]
        DCGetYieldCurveCcyPairSpreadsDetails2[] GetCcyPairSpreadsDetails_YieldCurve(String strYcType, String strViewData, bool isMakerModeON);
        [OperationContract]
        bool InsertRatesNDFRate_YieldCurve(string strCCy, string strMaturity, string strRate, string strMid, string strBidSpot, string strAskSpot, string strBidAskFwd, string I_Id, string I_Pair, string StrTenorCode, string strYieldCurveCode, string strTenorDays, bool isMakerModeON, string strYCchecker_YN, string StrUserID, string strCurrentHostIPAddress);
        [OperationContract]
        DCGetYieldCurveCcyPairSpreadsDetails[] GetCcyPairSpreadsDetailsViewData_YieldCurve(string strviewdata, bool blnMultiEntityFlag, bool isMakerModeON, bool blnSoft_Maturity_MODE);
        [OperationContract]
        DCGetYieldCurveCcyPairSpreadsDetails2[] DB_GetYieldCurveCcyPairSpreadsDetails(String strYcType, String strViewData, bool isMakerModeON);
        [OperationContract]
        bool InsertTenureINRates_YieldCurve(String strCCy, String strMaturity, String strTenureDays, bool isMakerModeON);
        [OperationContract]
        CVPair[] DB_GetDacimalRatePlacesYield(string StrCurrency);

        [OperationContract]
        CVPair[] DB_GetDacimalRatePlacesSwap(string StrCurrency);

        [OperationContract]
        bool DB_DeleteHolidayCalendar(string Global_Server_Date, string userID, string CurrentHostIPAddress, string calendarIDs, int EntityID);
        [OperationContract]
        DCReadHolidayCalendar[] ReadHolidayCalendar_CalenderFunctions(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency);
        [OperationContract]
        DCReadHolidayCalendarPageing[] ReadHolidayCalendar_CalenderFunctionsPeging(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency, int RowsPerPage, int PageNumber);
        [OperationContract]
        DCLoadPairHolidayVolatility[] LoadPairHolidayVolatility_CalenderFunctions(String strHolidayType, String strHoliday, Boolean blnHolidayDate, Boolean chkLoadActive);
        [OperationContract]
        DCLoadPairHolidayVolatilityPaging[] LoadPairHolidayVolatility_CalenderFunctionsPaging(String strHolidayType, String strHoliday, Boolean blnHolidayDate, Boolean chkLoadActive, int RowsPerPage, int PageNumber);
        [OperationContract]
        CVPair[] GetEntity_CalenderFunctions();
        [OperationContract]
        DCReadAllCurrencyHoliday[] ReadAllCurrencyHoliday_CalenderFunctions(Int32 month, Int32 year);
        [OperationContract]
        DCReadAllPairCurrency[] ReadAllPairCurrency_CalenderFunctions(Int32 month, Int32 year);
        [OperationContract]
        DCGetDateLookUpAuditTrail[] GetDateLookUpAuditTrail_CalenderFunctions(String strEntityID);
        [OperationContract]
        DCHolidayReturnValue UpdateInsertHolidayDef_CalenderFunctions(Int32 EntityID, String UserID, String CurrentHostIPAddress, String globalServerDate,DCHoliday[] grdHolidayDef, DCCheckBox[] dtCheckBox);
        [OperationContract]
        DCFillHolidayCalendarAuditTrailGrid[] FillHolidayCalendarAuditTrailGrid_CalenderFunctions(string I_strFromDate, string I_strToDate, string I_strCurrency);
        [OperationContract]
        DCGetAllDateLookupDetails[] GetAllDateLookupDetails_CalenderFunctions(Int32 int_EntityID, Boolean chkTrasactionDate, string I_TransFrom_Date, string I_TransTo_Date, String I_strPubDates, String I_strSort);
        [OperationContract]
        CVPair[] FillCurrency_CalenderFunctions();
        [OperationContract]
        DCFillDaysHoliday[] FillDaysHoliday_CalenderFunctions(DateTime strStartDate, DateTime strEndDate, string strccy, string strHolidayType);
        [OperationContract]
        Boolean GetInsertUpdateHolidayCalander_CalenderFunctions(DCHolidayCalendar[] array, DateTime strStartDate, DateTime strEndDate, String strCCy, String strHolidayType, String strUserID, String strCurrentHostIPAddress, Int64 lngEntityID);
        [OperationContract]
        DCFillPairDaysHoliday[] FillPairDaysHoliday_CalenderFunctions(DateTime strStartDate, DateTime strEndDate, string strccy, string strHolidayType);
        [OperationContract]
        DCReadCurrencyDefinition[] GetReadCurrencyDefinition_CalenderFunctions(String I_strFromDate, String I_strToDate, String Ccy_Pair);
        [OperationContract]
        Boolean GetInsertOrUpdateRecordCcyPair(DC_InsertOrUpdateRecordCcyPair[] array, DateTime strStartDate, DateTime strEndDate, String UserID, String CurrentHostIPAddress, int EntityID, String strHolidayType, String StrCurrencyPair, String StrNowDate = "");
        [OperationContract]
        DCGetHolidayDefAuditTrailInfo[] GetHolidayDefAuditTrailInfo_CalenderFunctions(String I_strFromDate, String I_strToDate, String Ccy_Pair);
        [OperationContract]
        DCFillCurrencyCbo[] FillCurrencyCombo_CalenderFunctions();
        [OperationContract]
        CVPair[] FillCurrencyCombo_HolidayDef();
        [OperationContract]
        CVPair[] FillHolidayCombo_PairHoliday();
        [OperationContract]
        Boolean DB_UpdateInsertHolSetup(string GlobalServerDate, int EntityID, string strUserID, string strCurrentHostIPAddress, Boolean blnCheck_IU, DCHolidaySetup[] dt);
        [OperationContract]
        Boolean DB_DeletePairHolidaySetup(string strCurrentHostIPAddress, string strUserID, int EntityID, string PairHolId);
        [OperationContract]
        CVPair[] FillCCY_ANYControl();
        [OperationContract]
        CVPair[] FillANY_CCYControl();
        [OperationContract]
        DCCurrencyPairControl[] FillCurrencyPairControl();
        [OperationContract]
        DCGetCurrencyPairs[] GetCurrencyPairs();
        [OperationContract]
        DCGet_ChecksystemdefineCcy[] Get_ChecksystemdefineCcy();
        [OperationContract]
        CVPair[] DB_AssetCcy(Int32 I_RMY_Entity_ID);
        [OperationContract]
        Boolean Holiday_Import_AuditTrail(String CurrentHostIPAddress, String UserID, String strServerDate, string ID, String StrIUDType, String Old_New_Flag);
        [OperationContract]
        Boolean DB_Delete_DateLookUp(string CurrentHostIPAddress, DC_InsetUpdateDateLookup[] row);
        [OperationContract]
        Boolean DB_InsetUpdateDateLookup(DC_InsetUpdateDateLookup[] dgvDataLookUp, string CurrentHostIPAddress);
        [OperationContract]
        DCReadDefinitionData[] Get_ReadDefinitionData(string Holidaytype, string I_strFromDate, string I_strToDate, string I_strCcy);

        [OperationContract]
        DCRead_HolidayData[] Read_HolidayData();
        [OperationContract]
        DCRead_HolidayDataPagging[] Read_HolidayDataPaging(Int32 RowsPerPage, Int32 PageNumber);
        [OperationContract]
        Boolean UpdateHolidayCalender(String Holiday_Name, String Holiday_Type, String Misc, String Holiday_Ccy, string holiday_date);

        [OperationContract]
        CVPair[] SelectIDHolidayCalender();
        [OperationContract]
        DCSelectIDHolidayCalender[] DB_SelectID_HolidayCalender(String holidayCcy, String holidayDate);
        [OperationContract]
        Boolean Insert_HolidayCalender(String holidayCcy, String holidaydate, String holidayName, String Misc, string holidayType, Boolean IsIdentitySet);
        [OperationContract]
        Boolean Delete_HolidayCalender_ImportDataFromExcel(String ID, string strHolidayType);
        [OperationContract]
        Boolean Delete_HolidayCalender_ImportDataFromExcel_By_SP(DCSelectIDHolidayCalender[] _oDB_SelectIDHolidayCalender);
        [OperationContract]
        CVPair[] SelectID_HolidayCalende_ImportDataFromExcel();
        [OperationContract]
        CVPair[] DB_GetCcyTableOnDate(string checkDate);
        [OperationContract]
        Boolean Delete_HolidayCalender();
        [OperationContract]
        DCReadHolidayDefinitionDetailsCcyPair[] DB_ReadCurrencyDefinition(String I_strFromDate, String I_strToDate, String Ccy_Pair);
        [OperationContract]
        CVPair[] DB_Get_Entity_Logins(Int64 I_EntityId);
        [OperationContract]
        DCRates_Yeild_Curve_Rpt[] DB_Rates_Yeild_Curve_Rpt(string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag);
        [OperationContract]
        DCRates_Spot_Bid_Ask_Rpt[] DB_Rates_Spot_Bid_Ask_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag);

        [OperationContract]
        DCAssetDef_Rpt[] DB_AssetDef_Rpt(String I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag);
        [OperationContract]
        DCCrossDef_Rpt[] DB_CrossDef_Rpt(String I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag);
        [OperationContract]
        DCFXRateSetMaster[] DB_Get_FX_Rateset_Master_Data(String I_str1, String I_str2, String RSID);
        [OperationContract]
        CVPair[] DB_Get_FX_Rateset_Master_Common_Data();
        [OperationContract]
        CVPair[] DB_Get_Currency();
        [OperationContract]
        CVPair[] DB_Get_FX_Rateset_Master();
        [OperationContract]
        CVPair[] DB_Get_Customer_Segment();
        [OperationContract]
        CVPair[] DB_Get_TransactionType();
        [OperationContract]
        CVPair[] Get_Rate_Type();

        [OperationContract]
        CVPair[] DB_Get_TRDS_Code();
        [OperationContract]
        Boolean Get_FX_Rateset_Master_Min_Max(string I_strMin, string I_strMax, String I_CustSegType);
        [OperationContract]
        Boolean Chk_Dubli_Min_Max(String I_strMin, String I_strMax, String I_RatesetID);
        [OperationContract]
        Boolean DB_Save_FX_Rateset_Master(DCRateSetMaster[] I_UdtFX_Rateset_Master, string strUserID, string StrCurrentHostIPAddress);
        [OperationContract]
        Boolean DB_Delete_FX_Rateset_Master(String I_FXRateset_Id, string strUserID, string StrCurrentHostIPAddress);
        [OperationContract]
        DCGetCurrencyRSSP[] GetRatesetSpreadSetup(string TransactionType, String Status, String BankLocalCurrency, string StrShowAllCurrencyPair);
        [OperationContract]
        CVPair[] GetRateSetData(string strTranType);
        [OperationContract]
        string GetRateSetID(String FXRateSet_Name);
        [OperationContract]
        CVPair[] Get_TransactionType();
        [OperationContract]
        Boolean InsertRateSetData(DCInsertRateSetData[] INRateSetSpreadData, string EntityID, string UserID, string UserIP, Boolean isVerified);
        [OperationContract]
        DCSaveExceptionRuleOffMktControl[] ExceptionRuleForOffMarketControl(string I_str1, String I_str2, String I_str3, String I_str4, String I_str5, String I_str6, String I_str7, string I_str8, string I_str9, string RSID);
        /// <summary>
        /// This has the same ten positional parameters as ExceptionRuleForOffMarketControl. The two
        /// operations can share one argument list.
        /// </summary>
        [OperationContract]
        DCAudit_Trail_ExceptionRuleOffMktControl[] ExceptionRuleForOffMarketControl_Audit_Trail(string I_str1, String I_str2, String I_str3, String I_str4, String I_str5, String I_str6, String I_str7, string I_str8, string I_str9, string RSID);
        [OperationContract]
        CVPair[] Get_CCY_Common_Data_EROMKT();
        [OperationContract]
        CVPair[] Get_PricingComponent_Code_Data();
        [OperationContract]
        bool Delete_ExceptionRuleForOffMarketControlData(String I_Id, string UserID, string CurrentHostIPAddress);
        [OperationContract]
        Boolean Save_ExceptionRuleOffMktControl(DCExceptionRuleOffMktControl[] I_UdtFX_ExceptionruleOffMarketCont, string UserID, string CurrentHostIPAddress);
        [OperationContract]
        DC_GetRegulatoryLimit[] DB_Get_RegulatoryLimit(String I_str1, String I_str2, String I_str3, String I_str4, String I_str5, String I_str6, String I_str7, string I_str8, string RSID);
        [OperationContract]
        CVPair[] Get_CCY_Common_Data();
        [OperationContract]
        CVPair[] Get_Purpose_Code_Data();
        [OperationContract]
        Boolean DB_Delete_RegulatoryData(String I_Limit_Id);
        [OperationContract]
        GetLimitDetailsResponse[] IXVITO_Regulatory_Customer_Limit_Get_Limit_Details(Boolean blnIsLog);
        [OperationContract]
        GetRegulatoryLimitResponse[] Get_RegulatoryLimit(string Agg_ID, Boolean isREG_Normal_Mode);
        [OperationContract]
        GetRegulatoryLimitResponse_Log[] Get_RegulatoryLimit_Log(string Agg_ID, Boolean isREG_Normal_Mode);
        [OperationContract]
        GetTypeDetailsResponse[] IXVITO_Regulatory_Consol_Type_Get_Type_Details();
        [OperationContract]
        DCGetCrossDefDetails[] Get_CrossDef_Details(String I_AssetType, String I_ActiveFlag, String I_SearchString);
        [OperationContract]
        Boolean Update_CrossDef_Details(string strSaveAdditionalFieldInDCDDeals, DCPairCrossDef[] I_udtCrossDef, string strSaveAdditionalFieldsInDCDDeals, int intIndex = 0);
        [OperationContract]
        Boolean CrossDef_Check_Column_Exists(ref String I_ColumnName);

        [OperationContract]
        DCGetAssetDefDetails[] Get_AssetDef_Details(String I_AssetType, String I_ActiveFlag, String I_SearchString);
        [OperationContract]
        Boolean DB_Update_AssetDef_Details(DCAssetDef_Details[] I_udtAssetDef, string I_strIUDTYPE, Boolean Rate_Interpolation_Basis);
        [OperationContract]
        DCGetVolsWithSmile2[] GetVolsWithSmile(String pair, string strccy1, string strccy2, string StrVolUseBidAskPremiumSpread, string AppMode, string strg_ID_2);
        [OperationContract]
        Boolean Delete_Voleditor(String strpair, string I_SoftMaturity, Int32 RSVID);
        [OperationContract]
        Boolean RatesVolatilitySmile_log_AuditSQL(string Pair, string softmaturity, string insertUpdateFlag, int RSV_ID, string strUserID, string strCurrentHostIPAddress);
        [OperationContract]
        CVPair[] DB_Get_Source();
        [OperationContract]
        CVPair[] DB_FillCurrencyCombo(string strAssetType);
        [OperationContract]
        Boolean InsertVolsWithSmile(string strpair, string Todate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread, DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string StrGlobal_Server_Date, string AppMode,
            string strUserID, string strCurrentHostIPAddress, Int32 strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread);
        [OperationContract]
        Boolean DB_Update_Voleditor(string strpair, string StrTodate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread, DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string strUserID, string strCurrentHostIPAddress, string Global_Server_Date, int StrEntityID, string AppMode, string strSaveDefaultValueInBidAskSpread);
        [OperationContract]
        Int32 DB_Insert_Voleditor(string strpair, string Todate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread, DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string AppMode, string strUserID,
            string strCurrentHostIPAddress, Int32 strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread);
        [OperationContract]
        DCRead_FixingRateData[] Read_FixingRate_Data(string strAllowMultipleOptionCut, string IO_udtFixingSpotRate, String I_strAsset_Type, Boolean I_blnUSDBased, string I_strPair_Like, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, Int64 l_PriceProvider = 0, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false);
        [OperationContract]
        Boolean IsReciprocalCcyExist(string I_strCcyPair);
        [OperationContract]
        double DB_Get_FXRate_USD(String strCcy1, String strCcy2, Int64 ManualEntryOnOff = 0, Int64 hwnd = 0);
        [OperationContract]
        CVPair[] GetCrossDefData();
        [OperationContract]
        Boolean DB_Save_FSR_Data(DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, Int64 l_PP_ID, string I_strAllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport,
            string StrUserID, string Global_Server_Date, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false);
        [OperationContract]
        double getCurrencyPairId(String IPair);
        [OperationContract]
        String GetDepositCcy(String I_CcyPair);
        [OperationContract]
        String GetAlternateCcy(String I_CcyPair);
        [OperationContract]
        CVPair[] Get_PriceProviderUSD();
        [OperationContract]
        String GetSwapCcy(String I_CurrencyPair);
        [OperationContract]
        String AlternateCcy(String IPair);
        [OperationContract]
        String DepositCcy(String IPair);
        [OperationContract]
        double ZeroCheck(double dblInput);
        [OperationContract]
        CVPair[] Read_All_OptionCutLoc(string I_EventType);

        [OperationContract]
        Boolean GetIsColumnExists_FixSptRateUSD(String strTblName, String strFieldName);
        [OperationContract]
        CVPair[] DB_Read_NUSD_AllOptionCutLoc(string I_EventType);
        [OperationContract]
        CVPair[] Get_NUSD_CrossDefData();
        [OperationContract]
        String Get_NUSD_DepositCcy(String IPair);
        [OperationContract]
        DCGetCurrencyCrossRate_NUSD GetCurrencyCrossRate_NUSD(String I_strCrossRatePair, string strAllowMultipleOptionCut, String I_strOptionCut = "");


        [OperationContract]
        DCRead_FixingRateData[] Read_FixingRateData_NUSD(String I_strAsset_Type, Boolean I_blnUSDBased, String I_strPair_Like, Int64 l_PriceProvider, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strAllowMultipleOptionCut, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false);
        [OperationContract]
        DCRead_FixingRateData[] Read_FixingRate_Data1_NUSD(string strAllowMultipleOptionCut, String I_strAsset_Type, Boolean I_blnUSDBased, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string I_strOCL = "");

        [OperationContract]
        Boolean Is_ReciprocalCcyExist(String I_strCcyPair);
        [OperationContract]
        Boolean Save_FSRData(DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, Int64 l_PP_Id, string I_AllowUserToSaveFixingDate,
            string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID, string StrCurrentHostIPAddress,
            string AllowFixingRateUpdateInIndexTables, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strBusinessDate, string Global_Server_Date, string strShowPriceProvider, bool p_blnIs_PriceProvider_ID_Exists);

        [OperationContract]
        DCGet_HolidayCcyPairs[] GetHolidayCcyPairs(int _HolidayCacheDays, DateTime _HolidayRangeFrom);
        [OperationContract]
        DCMaturity[] FillMaturityMaster();
        [OperationContract]
        DCStrike[] FillStrikeMaster();
        [OperationContract]
        EntityDTO[] GetEntity();
        [OperationContract]
        DB_CrossDefCcyDTO[] DB_CrossDefCcy(int I_ROS_Entity_ID);
        [OperationContract]
        DB_CrossDefCcyDTO[] DB_SalesSpreadCrossDefCcy(int I_ROS_Entity_ID);
        [OperationContract]
        OptionSpread_CommonDataDTO[] DB_GetQuotedDays_OptionSpread();
        [OperationContract]
        bool DB_InsertMissingCcyPair_In_Rateset_Optionspread(String ID, String CODE, string CvpEntityText, String I_ROS_Entity_ID, String Data_Value, DateTime currentDateTime);
        [OperationContract]
        Int32 DB_GetCCyCount();
        [OperationContract]
        GetSpreadTableDTO[] DB_GetCcyPair_Spreads_optionSpread(int EntityID, String strEnableMultiEntity);
        [OperationContract]
        bool DB_Update_RatesSet_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime);
        [OperationContract]
        bool DB_Update_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime);
        [OperationContract]
        OptionSpread_CommonDataDTO[] DB_GetQuotedDays_SalesSpread();
        [OperationContract]
        bool DB_InsertMissingCcyPair_In_Rateset_Salesspread(string I_intCcyPairID, string I_strCcyPair, string I_strEntityName, string I_intROS_Entity_ID, string I_Data_Value, DateTime currentDateTime);
        [OperationContract]
        GetSalesSpreadTableDTO[] DB_GetCcyPair_Spreads_SalesSpread(int EntityID, String strEnableMultiEntity);
        [OperationContract]
        bool DB_Update_RatesSet_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime);

        [OperationContract]
        Boolean DB_Update_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime);
        [OperationContract]
         DB_Check_For_Common_DataDTO[] DB_Check_For_Common_Data(Boolean Condition, string strYield_Curve_Diff_Common_Data_Value,string strYieldcurvetenorcodereference);
        [OperationContract]
        bool DB_Delete_Previous_RatesYieldCurve_Details(String strYield_Curve_Diff_Common_Data_Value, Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);
        [OperationContract]
        BRT_DB_AssetDefCcyDTO[] BRT_DB_AssetDefCcy();
        [OperationContract]
        BRT_DB_Get_Missing_QuotedDaysDTO[] BRT_DB_Get_Missing_QuotedDays(string strYield_Curve_Diff_Common_Data_Value);
        [OperationContract]
        BRT_DB_RateSet_RatesMoneyCcyDTO[] BRT_DB_RateSet_RatesMoneyCcy();
        [OperationContract]
        BRT_DB_Get_Missing_QuotedDaysDTO[] BRT_DB_GetQuotedDays_ALL(string strYield_Curve_Diff_Common_Data_Value, string strYieldcurvetenorcodereference);
        [OperationContract]
        bool BRT_DB_InsertMissingCcy_In_Rateset_RatesMoney(string CODE, string Data_Value, DateTime currentDateTime);
        [OperationContract]
        BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuotedDays_YieldCurve(Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);
        [OperationContract]
        DB_GETCcyPairSpreadsDTO[] DB_GETCcyPairSpreads(bool blnMultiEntityFlag, Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);
        [OperationContract]
        DB_GETCcyPairSpreadsDTO[] DB_GETCcyPairSpreads_Commodity(bool blnMultiEntityFlag, Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);
        [OperationContract]
        Boolean ChkDuplicate(string RateSetName, string Rate_ID);
#if MISSING_IN_CODE // its data layer DB_RateSetMasterSetUp.DB_GetAuditTrail_LogRpt is nowhere in the code (see README)
        [OperationContract]
        DCFXRateSetMaster_LOG[] GetAudtiTrail_Log(Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, Boolean I_blnDateFlag, Boolean I_blnInsertFlag, Boolean I_blnDeleteFlag, Boolean I_blnUpdateOldFlag, Boolean I_blnUpdateNewFlag);
#endif
        [OperationContract]
        BRT_DB_AssetDefCcyDTO[] BRT_DB_CcyCodeCount();
        [OperationContract]
        bool DB_InsertIN_MMHistoy(String strCCy, String strMaturity, String strRate, DateTime currentDateTime);
        [OperationContract]
        bool DB_InsertINTO_RatesYieldCurve(String strCCy, String strMaturity, String strRate, String strYieldcurvetenorcodereference, Boolean blnSoft_Maturity_MODE, String UserID, String CurrentHostIPAddress);
        [OperationContract]
        BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuotedDays(Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);
        [OperationContract]
        dtImportBoardRateDTO[] DB_GETCcyPair_Spreads_DuringImport(Boolean blnSoft_Maturity_MODE, string g_EnableMultiEntity, String strCurrency);
        [OperationContract]
        dtEntrateDTO[] DB_Get_Entity_Rate_Details(String EntityID, string strLoginId);
        [OperationContract]
        DB_Check_For_Common_DataDTO[] DB_GetQuotedDays_UpdateDayCount(Boolean blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);
        [OperationContract]
        bool DB_InsertTenureIN_RatesYieldCurve(dtSaveDTO[] arrayobj);
        [OperationContract]
        bool DB_Update_YieldCurve(String AppUser);
        [OperationContract]
        BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuoted_Days(Boolean condition, Boolean blnSoft_Maturity_MODE);
        [OperationContract]
        BRT_DB_AssetDefCcyDTO[] DB_Get_CCyCount();
        [OperationContract]
        DB_Display_HistoryDTO[] DB_Display_History(Boolean blnSoft_Maturity_MODE, String strMaturitTOHistory, String strCCyTOHistory, DateTime ServerDate);
        [OperationContract]
        getGetEntityRateDetailsDTO[] GetEntityRateDetails(String strEntityID, string strLoginId);
        [OperationContract]
        CVPair[] Get_RatesetNameValue(String strRateSetName, string strLoginId);
        [OperationContract]
        getQuotedDaysDTO[] GetQuotedDays_MoneySpread(Boolean blnSoft_Maturity_MODE);
        [OperationContract]
        getCcyPair_SpreadsDTO[] GetCcyPair_Spreads(Boolean blnSoft_Maturity_MODE, String g_EnableMultiEntity, Int64 I_vntROS_Entity_ID, String strCmdLoanRate_IS_Clicked);
        [OperationContract]
        getCcyPair_SpreadsDTO[] GetCcyPair_Spreads_Commodity(Boolean blnSoft_Maturity_MODE, String g_EnableMultiEntity, Int64 I_vntROS_Entity_ID, String strCmdLoanRate_IS_Clicked);
        [OperationContract]
        PelroRioCommonResponse UpdateRateset_RatesMoneySpreadDetails(getrateSetRateMoneyDTO[] ratesDTO,string strEntity, Int32 intEntityID,string UserID,string sMsg);
        [OperationContract]
        AssetDefCcyDTO[] GetAssetDefCcy(Int32 I_RMY_Entity_ID);

        [OperationContract]
        GetQuotedDaysNDTO[] GetQuotedDaysN(Int32 I_RMY_Entity_ID);
        [OperationContract]
        PelroRioCommonResponse InsertMissingCcyInRatesetRatesMoney(String I_strCcy, string I_strEntityName, Int32 I_intRMY_Entity_ID, String I_Data_Value, Int32 I_intCcyID, String UserID,
            String strBoardRateAuditTrail);
        [OperationContract]
        Int32 GetCCyCount();
        [OperationContract]
        AssetDefCcyDTO[] GetCcyPairSpreads_DuringImport(String strCurrency);
        [OperationContract]
        PelroRioCommonResponse SaveYieldSpred_MaturityBR(getrateSetRateMoneyDTO[] ratesDTO, string strEntity, Int32 intEntityID);
        [OperationContract]
        FixingSpotRate_USD_ImportContracts[] GenerateFilesFromByteUSD(Int64 ientity, byte[] FileData, string name);


        [OperationContract]
        FixingCrossRate_NonUSD_ImportContracts[] GenerateFilesFromByteNonUSD(Int64 ientity, byte[] FileData, string name);
        [OperationContract]
        DCRead_HolidayData[] GenerateFilesFromByteHolidayImp(Int64 ientity, byte[] FileData, string name);
        [OperationContract]
        CVPair[] FillCurrency_HolidayDef();
        [OperationContract]
        CVPair[] FillExchange_HolidayDef();
        [OperationContract]
        GetQuotedDaysNDTO[] DB_Get_QuotedDays();
        [OperationContract]
        AssetDefCcyDTO[] DB_Get_MissingCurrencyFrom_AssetDef(String RMY_Entity_ID);
        [OperationContract]
        Boolean DB_Insert_MissingCurrency_In_RateSet_RateMoney(getrateSetRateMoneyDTO arrgetrateSetRateMoney, AssetDefCcyDTO[] arrAssetDefCcyDTO, GetQuotedDaysNDTO[] arrGetQuotedDaysNDTO);
        /// <summary>
        /// This takes single DTOs and two arrays, all of which are serialized together in one
        /// request.
        /// </summary>
        [OperationContract]
        CVPair[] getMarketType();
        [OperationContract]
        CVPair[] getAssetType();
        [OperationContract]
        Boolean IsValueExistPairHolidayDBName(DCHolidaySetup[] dt);
        //Volatility
        [OperationContract]
        CVPair[] Get_Vol_Exchange();
        [OperationContract]
        CVPair[] Get_Vol_Underlying_Filter(String strExchange);
        [OperationContract]
        DCGetVolatility[] GetVolatility(String strCode, String strExchange);
        [OperationContract]
        Int32 Save_Volatility(DCGetVolatility[] I_Udt_Volatility);
        [OperationContract]
        Boolean Delete_Volatility(string I_EVS_Id, String strUserID, String StrCurrentHostIPAddress, string strExchange, string strCode, string FlagChkYN);
        [OperationContract]
        CVPair[] GetQuotedAgainst();

        [OperationContract]
        CVPair[] GetIndustrySector();

        [OperationContract]
        CVPair[] GetSubSector();

        [OperationContract]
        CVPair[] GetCity();

        [OperationContract]
        CVPair[] GetSectorFieldData();
        [OperationContract]
        CVPair[] GetCountry();

        [OperationContract]
        CVPair[] GetStockTypeFieldData();
        [OperationContract]
        bool DB_Update_AssetDef_Log_EQC(string ID, string strIUDType, string strCurrentHostIPAddress, string StrUserID, string StrNowDate);
        [OperationContract]
        DCGetAssetDeatils_EQC[] GetAssetDeatils_EQC();

        [OperationContract]
        bool DB_ActivateDeactivateAssetDef_EQC(int intID, string strADFlag, string strStanderdPair, string strReversePair, string strLendingRatioYN_VALBETRO, string StrCode = "");
        [OperationContract]
        bool Update_VerifiyFlagAssetDef(int intID, string strverifyFlag, string strUserID);
        [OperationContract]
        bool Update_RejectFlagAssetDef_MIDENO(int intID, string Rejected_YN, string Rejected_At, string Rejected_By);
        [OperationContract]
        bool InsertUpdateAssetDefDeatis_AssetDef_EQC(string ShowExtraFieldforChineasesupport, string strUseNDFField, String I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef, string StrUseMakerCheckerInAssetDef, String userID);
        [OperationContract]
        DCGetAllAssetDeatils_EQC[] GetAllAssetDeatils_AssetDef_EQC(String _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData);
        [OperationContract]
        DCGetAssetDeatilsWithFilter_EQC[] GetAssetDeatilsWithFilter_AssetDef_EQC(string MarketType, string AssetType, string strActiveFlag, string Code, String _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData);
        [OperationContract]
        DCAllAssetCrossPrioOrderDetails_EQC[] GetAllAssetCrossPrioOrderDetails_PairCrosses_EQC(string strCaptureExternalCodeForYearBasis, String strUseNDFField, String StrSearch, String MarketType, String AssetType, string viewType);
        [OperationContract]
        DCAllAssetCrossPrioOrderDetails_EQC[] DB_GetAllAssetCrossPrioOrderDetails_EQCChecker(string strCaptureExternalCodeForYearBasis, String strUseNDFField, String StrSearch, String MarketType, String AssetType, string viewType, String strMode);
        [OperationContract]
        bool InsertUpdate_PairCrosses_EQC(string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, String strCaptureExternalOptionPositionSystemStaticField1, string strShowCutOffTimeOnCrodssDef, String strUsePairLevelDeltaHedgeSpotSpread, string strCaptureExternalCodeForYearBasis, String I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, Int64 lngCDId, String UseSpotTwoWayQuote, string strUseNDFField);
        [OperationContract]
        bool InsertUpdate_PairCrosses_EQC_Checker(string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, String strCaptureExternalOptionPositionSystemStaticField1, string strShowCutOffTimeOnCrodssDef, String strUsePairLevelDeltaHedgeSpotSpread, string strCaptureExternalCodeForYearBasis, String I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, Int64 lngCDId, String UseSpotTwoWayQuote, string strUseNDFField);

        [OperationContract]
        bool CheckIsPairExistInChecker(String strPair);

        [OperationContract]
        bool CheckIsPairExistInMaker(String strPair);

        [OperationContract]
        bool VerifyRecordsByChecker(DCVerifyByChecker VerifyRecord);

        [OperationContract]
        bool RejectRecordsByChecker_EQC_MIDENO(DCVerifyByChecker RejectRecord);

        [OperationContract]
        bool UpdateCrossDefLog_PairCrosses_EQC(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, DateTime StrNowDate);
        [OperationContract]
        bool UpdateCrossDefLog_PairCrosses_EQC_Verify_Reject(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, DateTime StrNowDate, String strreject, String strverify);
        [OperationContract]
        bool InsertCrossDef_Verified_Data(string ID, string Code, string strUserID, DateTime StrNowDate, string strMakerActiveYN);

        [OperationContract]
        bool InsertCrossDef_Activation_Deactivation(string ID, string Code, string strUserID, DateTime StrNowDate, string ActDeactflag);

        [OperationContract]
        bool CheckForDuplicateRecord_EQC(string Code);

        [OperationContract]
        DCLeftRightPair[] GetLeftRightPair(string code);

        [OperationContract]
        DCCrossDef[] GetCrossDeatils();

        [OperationContract]
        DC_SpecialSwapSetup[] GetSpecialSwapSetupDetail();

        [OperationContract]
        bool Insert_UpdateSpecialSwapSetupDetail(DC_SpecialSwapSetup SpecialSwapSetup);

        [OperationContract]
        bool DeleteSpecialSwapSetupDetail(string CurrencyPair, string SwapPointDate);

        [OperationContract]
        bool VerifySpecialSwapSetupDetail(string Verfied_At, string Verfied_By, string Verified_YN, string SDSP_ID);

        [OperationContract]
        bool RejectSpecialSwapSetupDetail(string Rejected_At, string Rejected_By, string Rejected_YN, string SDSP_ID, string DeleteFlag);

        [OperationContract]
        bool DeleteYNSpecialSwapSetupDetail(string Deleted_YN, string SDSP_ID, string UpdatedAt, string UpdatedBy);

        [OperationContract]
        DC_SpecialSwapSetupImportContracts[] GenerateFilesFromByteSpecialSwap(Int64 ientity, byte[] FileData, string name);
        [OperationContract]
        MarketData.SpreadEngine.DataContract.MarketCVPair[] DB_GetDacimalRatePlacesSwapSpecialRate(string StrCurrency);


        //Special Rate
        [OperationContract]
        bool VerifySpecialRates(PelroRio.Services.MarketData.SpreadEngine.DataContract.SpecialRatesDTO[] specialrates);
        [OperationContract]
        PelroRio.Services.MarketData.SpreadEngine.DataContract.SpecialRatesDTO[] GetSpecialRates();

#if MISSING_IN_CODE // its data layer DB_SpotRates.DB_GetSegments is nowhere in the code (see README)
        [OperationContract]
        DCGetSegments[] GetSegments(string I_LoginGroup, string I_EntityId);
#endif

        [OperationContract]
        DCGetCcyPairsMappedToSegments[] GetCcyPairsMappedToSegment(string I_LoginGroup,string I_Segment, string I_LoginId);

        [OperationContract]
        bool SaveCcyPairs(string CcyPairs, string LoginId, string CustomerSegment);

        [OperationContract]
        DCGetSegmentStreamingTime[] GetSegmentsStreamingTime(string CustomerSegment, string I_EntityId);

        [OperationContract]
        DCGetBidAskSpread[] GetBidAskSpreadForIndicativeSpreadGroup(string CustomerSegment, string I_EntityId, string CcyId);

        [OperationContract]
        DCGetBidAskSpread[] DB_GetBidAskSpreadForTraderSpreadGroup(string CustomerSegment, string I_EntityId, string CcyId);

    }
}

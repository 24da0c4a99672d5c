/*
 * Declares the WCF contract through which clients read and maintain market reference data: asset
 * and currency pair definitions, spot rates, swap points, yield curves, holiday calendars, rate
 * sets and spreads, off-market and regulatory rules, volatilities, and fixing rates. Each
 * operation is a single request/reply call. Lookups return arrays of data contracts or CVPair
 * lists, and most writes report back only a bool. Feature switches, user IDs, host IP addresses
 * and server dates are passed as plain arguments on each call. Near-duplicate variants, with
 * suffixes such as _EQC, _Fund, _NUSD and _Collateral, are declared as separately named
 * operations.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Runtime.InteropServices;
using System.ServiceModel;
using PelroRio.Services.MarketServices.DataContract;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts.CVP;
using PelroRio.DataContracts.Compliance;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using PelroRio.Services.MarketData.DataContract;



namespace PelroRio.Services.MarketServices
{
    /// <summary>
    /// Every member carries OperationContract, so each one is a separate service call. WCF requires
    /// operation names to be unique within a contract, so a new variant of an existing call needs
    /// either its own method name, as the _NEW, _EQC and _Fund ones have, or an explicit Name on
    /// its OperationContract.
    /// </summary>
    [ServiceContract]
    interface IMarket
    {

        #region Database 1 Operation

        #region 1. CurrencyPairDefinition

        #region AssetDef

        /// <summary>
        /// This has exactly the same parameter list as DB_ActivateDeactivateAssetDef below, but the
        /// contract alone does not tie the two together. The activation flag is a string, so the
        /// implementation decides which values it accepts.
        /// </summary>
        [OperationContract]
        bool ActivateDeactivateAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair);


        /// <summary>
        /// Takes no arguments, so the full result set comes back in one reply. Use
        /// GetAssetDeatilsWithFilter_AssetDef when the rows should be narrowed by market type,
        /// asset type, active flag or code.
        /// </summary>
        [OperationContract]
        DCGetAssetDeatils[] GetAssetDeatils();

        /// <summary>
        /// The three setting strings travel with every call. The filtered variant repeats them and
        /// adds AssetDef_ShowAdditionalFieldsforSI, so a caller switching between the two should
        /// pass the same setting values to keep the requests consistent.
        /// </summary>
        [OperationContract]
        DCGetAllAssetDeatils[] GetAllAssetDeatils_AssetDef(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField);


        [OperationContract]
        CVPair[] GetNoteExchange_AssetDef();

        /// <summary>
        /// All eight arguments are strings, including the active flag. A transposed argument
        /// therefore still compiles and is only noticed at run time.
        /// </summary>
        [OperationContract]
        DCGetAssetDeatilsWithFilter[] GetAssetDeatilsWithFilter_AssetDef(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string AssetDef_ShowAdditionalFieldsforSI);


        [OperationContract]
        bool DB_ActivateDeactivateAssetDef(int intID, string strADFlag, string strStanderdPair, string strReversePair);


        /// <summary>
        /// Shares its signature with GetIsColumnExists_FixSptRateUSD. Both take the table and field
        /// name as free strings from the caller and return only a yes/no answer.
        /// </summary>
        [OperationContract]
        bool GetIsColumnExists_AssetDef(string strTblName, string strFieldName);

        /// <summary>
        /// Besides the table, field and value, the caller names the database and supplies an extra
        /// where condition as a raw string. IsValueExistRatesDBName has this exact signature.
        /// </summary>
        [OperationContract]
        bool IsValueExistDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond);

        [OperationContract]
        bool IsValueExistRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond);
        /// <summary>
        /// Unlike the two checks above, the alias checks take a field ID value in place of a where
        /// condition. The Rates, DCD and Definition variants all share this signature, so only the
        /// operation name tells them apart.
        /// </summary>
        [OperationContract]
        bool IsValueExistForAliasRatesDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue);
        [OperationContract]
        bool IsValueExistForAliasDCDDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue);


        [OperationContract]
        bool IsValueExistForAliasDefinitionDBName(string I_strDBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strFieldIdValue);


        /// <summary>
        /// One operation serves both insert and update, with the mode carried in
        /// I_InsertUpdateType. The acting user is supplied by the caller rather than by anything in
        /// the contract.
        /// </summary>
        [OperationContract]
        bool InsertUpdateAssetDefDeatis_AssetDef(string AssetDef_ShowAdditionalFieldsforSI, string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_Temp_EQC IUdt_AssetDef, string userID);


        /// <summary>
        /// Accepts a batch of rows but returns a single bool for the whole batch. Unlike the
        /// single-row insert/update above, it carries no user ID.
        /// </summary>
        [OperationContract]
        bool UpdateAssetDefDeatis_AssetDef(DCAssetDef_Temp_EQC[] IUdt_AssetDef);

        [OperationContract]
        Asset_DTO[] GetCurrencyOrAsset();



        [OperationContract]
        CVPair[] GetGulfCurrencyType();


        /// <summary>
        /// The collateral variant adds the server date and a lending-ratio flag to the
        /// insert/update arguments. Both are passed as strings.
        /// </summary>
        [OperationContract]
        bool InsertUpdateAssetDefDetails_Collateral_AssetDef(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_Temp_EQC IUdt_AssetDef, string Global_Server_Date, string userID, string strLendingRatioYN_VALBETRO);

        /// <summary>
        /// The Optional and DefaultParameterValue attributes only help C# code compiled directly
        /// against this interface. WCF metadata carries no default values, so proxies generated
        /// from the service require all five arguments. DB_Update_AssetDef_Log_EQC has the same
        /// parameters without defaults.
        /// </summary>
        [OperationContract]
        bool DB_Update_AssetDef_Log(string ID, [Optional, DefaultParameterValue("")] string strIUDType, [Optional, DefaultParameterValue("")] string strCurrentHostIPAddress, [Optional, DefaultParameterValue("")] string StrUserID, [Optional, DefaultParameterValue("")] string StrNowDate);

        [OperationContract]
        CVPair[] DB_Get_AssetDef_CcyPair_Id(string strAssetDef);


        [OperationContract]
        CVPair[] DB_Get_CrossDef_CcyPair_Id(string I_strCcyPair);



        [OperationContract]
        CVPair[] DB_GetVolThemeCodeForCrossdef(string strAsset1, string StrAsset2);


        [OperationContract]
        CVPair[] DB_GetVolTheme(string StrEntityID);


        /// <summary>
        /// Returns a long, whereas InsertUpdate_RatesSpotRate_PairCrosses returns a bool for the
        /// same two arguments: an insert/update type and a DCPairCrossesReq.
        /// </summary>
        [OperationContract]
        long DB_InsertUpdate_RatesSpotBidAsk(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef);

        [OperationContract]
        bool DB_InsertUpdate_DCDAssets(string I_InsertUpdateType, string I_strCode, string I_strName, string I_strAssetType);

        [OperationContract]
        DCEquityClassMaster[] DB_EquityClassMaster();

        [OperationContract]
        DCAssetCrossPrioOrderDetails[] DB_Read_CrossDef_CcyPair_Data(string I_strPair);


        /// <summary>
        /// The identifier is passed as a string, and the codes come back as a CVPair list rather
        /// than as dedicated fields.
        /// </summary>
        [OperationContract]
        CVPair[] DB_getBloombergandISINCode(string Id);

        /// <summary>
        /// The first five switches appear here in a different order from
        /// InsertUpdate_PairCrosses_EQC. Because all of them are strings, copying a positional call
        /// between the two compiles but misroutes the settings. This version also takes two extra
        /// trailing switches.
        /// </summary>
        [OperationContract]
        bool InsertUpdate_PairCrosses(string strShowCutOffTimeOnCrodssDef, string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strCaptureExternalCodeForYearBasis, string strUsePairLevelDeltaHedgeSpotSpread, string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField, string ShowDeltaAndInterpolationSettingsOnCcyPair, string strVOLSRF_GetVolSourceMode);


        /// <summary>
        /// A batch counterpart of the single-row call above. It takes no user or mode argument and
        /// returns one bool for every row.
        /// </summary>
        [OperationContract]
        bool UpdateCrossDefDeatis_CrossDef(DCPairCrossesReq[] IUdt_CrossDef);



        /// <summary>
        /// Numeric attributes such as unit and days in year travel as strings, so parsing and
        /// validation happen on the service side.
        /// </summary>
        [OperationContract]
        bool DB_InsertUpdate_DCD_CurrencyDetails(string strCurrencyName, string strCurrencyMnemonic, string strCurrencyUnit, string strCurrencyDaysInYear, string strCurrencyActivationFlag);

        [OperationContract]
        bool DB_InsertUpdate_DCD_CurrencyPair(string strCurrencyPairId, string strCurrencyDeposit, string strCurrencyAlternate, string strCurrencyPairActivationFlag);


        /// <summary>
        /// Returns DCPairCrossesReq, the same type InsertUpdate_PairCrosses accepts. A row read
        /// here can therefore be edited and sent back without mapping.
        /// </summary>
        [OperationContract]
        DCPairCrossesReq[] GetAssetCrossPrioOrderDetails_PairCrosses(string MarketType, string AssetType, string CPID);


        [OperationContract]
        DCAllAssetCrossPrioOrderDetails[] GetAllAssetCrossPrioOrderDetails_PairCrosses(string strCaptureExternalCodeForYearBasis, string strUseNDFField, string StrSearch, string MarketType, string AssetType);


        [OperationContract]
        CVPair[] GetAssetGroupDetails_PairCrosses();


        [OperationContract]
        CVPair[] GetStaticFieldDataDetails_PairCrosses();


        /// <summary>
        /// The table to read from is named by the caller as a string.
        /// </summary>
        [OperationContract]
        CVPair[] GetAssetIDMnemonic_PairCrosses(string I_strTableName);


        [OperationContract]
        bool ActivateDeactivate_PairCrosses(int intID, string strADFlag, string strTableNAme);

        /// <summary>
        /// Same signature as ActivateDeactivate_PairCrosses; only the operation name selects
        /// between them.
        /// </summary>
        [OperationContract]
        bool ActivateDeactivate_PairCrosses_NEW(int intID, string strADFlag, string strTableNAme);

        [OperationContract]
        bool InsertUpdate_RatesSpotRate_PairCrosses(string I_InsertUpdateType, DCPairCrossesReq mUdf_CrossDef);

        /// <summary>
        /// The timestamp arrives as a string here. The _EQC counterpart further down takes a
        /// DateTime for the same argument.
        /// </summary>
        [OperationContract]
        bool UpdateCrossDefLog_PairCrosses(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, string StrNowDate);

        /// <summary>
        /// Of the twenty parameters, fifteen have C# defaults, and those defaults are not part of
        /// the WCF metadata. The date and time are separate strings. The objAcc argument has to be
        /// serializable for the call to cross the wire.
        /// </summary>
        [OperationContract]
        bool InsertAuditDetails_PairCrosses(string I_strAuditDBName, string Object1, string Key, string strDate, string strTime, string SQLStatement = "", string SQLStatement2 = "", IFINIQDBAccess objAcc = null, string strP_IntAuditInsertID = "", string strg_SS_Time = "", string strg_DB_User = "", string strg_DB_Type = "", string strUserID = "", string strg_AP_Mode = "", string strg_AP_Path = "", string strg_SS_IP = "", string strg_SS_OS = "", string strg_ID_1 = "", string strg_ID_2 = "", string strg_ID_3 = "");

        [OperationContract]
        bool DB_Delete_Rate_Record(string I_strTableName, string I_strFieldName, string I_strFieldValue);

        /// <summary>
        /// Returns a bare double, so the result type has no separate channel to report a missing
        /// rate. DB_Get_FXRate_USD has an identical signature, including the two long arguments
        /// that default to 0.
        /// </summary>
        [OperationContract]
        double DB_GetFXRate(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0);

        [OperationContract]
        double DB_GetSimpleCrossRate(string strCcy1, string strCcy2);

        /// <summary>
        /// Takes only a column name; the table is not an argument. CrossDef_Check_Column_Exists
        /// passes its column name by ref instead.
        /// </summary>
        [OperationContract]
        bool DB_Check_Column_Exists(string I_ColumnName);


        /// <summary>
        /// The IXVITO variant returns its own data contract type. The two calls therefore cannot
        /// be swapped without changing the client-side types.
        /// </summary>
        [OperationContract]
        DCCreateLeft_RightPair_IXVITO[] CreateLeft_RightPair_IXVITO(string strCcy1, string strCcy2, string strSelOption, string I_IDCode, string I_AssetOrder);


        [OperationContract]
        DCCreateLeft_RightPair[] CreateLeft_RightPair(string strCcy1, string strCcy2, string strSelOption, string I_IDCode, string I_AssetOrder);

        #endregion
        #endregion 1. CurrencyPairDefinition

        #region 2. SpotRates

        [OperationContract]
        DCGetRateSetCodeDetails[] GetRateSetCodeDetails_SpotRate(); 


        /// <summary>
        /// Shares all seven parameters with GetSpotRatesDetails_SpotRate and
        /// GetSpotRatesCrossDetails_SpotRate, but each of the three returns its own data contract
        /// type.
        /// </summary>
        [OperationContract]
        DCGetSpotRatesTHBDetails[] GetSpotRatesTHBDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset);

        [OperationContract]
        DCUSDGetSpotRatesDetails[] GetSpotRatesDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset);


        [OperationContract]
        DCGetRatesViewerDetails[] GetRatesViewerDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote);

        /// <summary>
        /// Identical to GetRatesViewerDetails_SpotRate except for the trailing ClosingDate string,
        /// and it returns the same row type.
        /// </summary>
        [OperationContract]
        DCGetRatesViewerDetails[] GetHistoricalRatesViewerDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string UseSpotTwoWayQuote, string ClosingDate);


        /// <summary>
        /// The fund variant drops the asset filter argument but keeps the rest of the spot-rate
        /// parameter list in the same order.
        /// </summary>
        [OperationContract]
        DCUSDGetSpotRatesDetails[] GetSpotRatesDetails_SpotRate_Fund(string I_SearchString, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset);


        /// <summary>
        /// Returns the same _Fund cross-details type as GetSpotRatesCrossDetails_SpotRate_Fund,
        /// which takes only a search string.
        /// </summary>
        [OperationContract]
        DCUSDGetSpotRatesCrossDetails_Fund[] GetPriceHistory(string I_PairCode);


        [OperationContract]
        DCUSDGetSpotRatesCrossDetails[] GetSpotRatesCrossDetails_SpotRate(string I_SearchString, string P_strAssetFilterType, string P_strPairFilterType, string strUseAdditionalColumnsInRealTimeSpotRate, string strShowSubstactedBidAskOnSpotRate, string UseSpotTwoWayQuote, string strrateset);


        [OperationContract]
        DCUSDGetSpotRatesCrossDetails_Fund[] GetSpotRatesCrossDetails_SpotRate_Fund(string I_SearchString);


        /// <summary>
        /// The close rate is sent as a string, so numeric parsing is left to the service.
        /// </summary>
        [OperationContract]
        bool DB_UpdateIndexTableTHBDetails(string strShareName, string strCloseRate, string strUserName);


        /// <summary>
        /// An explicit intCount is sent next to the array instead of being taken from its length.
        /// The entity ID is typed long. This version lacks the two trailing arguments of the other
        /// spot-rate savers.
        /// </summary>
        [OperationContract]
        bool InsertUpdateSpotRatesTHBDetails_SpotRate(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID);


        /// <summary>
        /// The regular, _Fund and _Collateral savers share this seven-argument signature exactly,
        /// so the operation name alone chooses the target.
        /// </summary>
        [OperationContract]
        bool InsertUpdateSpotRatesDetails(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress);


        [OperationContract]
        bool InsertUpdateSpotRatesDetails_Fund(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress);

        [OperationContract]
        bool InsertUpdateSpotRatesDetails_Collateral(DCSpotRatesReq[] OA_udfSpotRate, int intCount, string strRatesetName, long strEntityID, string strUserID, string strUseAdditionalColumnsInRealTimeSpotRate, string StrCurrentHostIPAddress);


        #endregion

        #region 3. SwapPoints

        #region 3.2 Add_Edit_FX_SwapPoints

        [OperationContract]
        CVPair[] GetSwapCodeDetails_SwapPoint();

        /// <summary>
        /// All thirteen arguments are strings, including the rates and tenor days, so a transposed
        /// argument compiles silently. The yield-curve insert below looks similar but has a
        /// different parameter list.
        /// </summary>
        [OperationContract]
        bool InsertRatesNDFRate_SwapPoint(string strCCy, string strMaturity, string strRate, string strMode, string strBidSpot, string strAskSpot, string strBidAskFwd, string I_Id, string I_Pair, string StrTenorCode, string strRSPSwapPointsCode, string strTenorDays, string strUserID);
        #endregion
        #region 3.3 View_SwapPoints

        [OperationContract]
        DCGetSwapCcyPairSpreadsDetails[] GetSwapCcyPairSpreadsDetails_SwapPoint(string strMM_LIBOR, string strSwapCode);

        #endregion
        #region 3.4 Update_DayCount

        /// <summary>
        /// The soft maturity mode is a bool here, while many other settings in this contract are
        /// strings.
        /// </summary>
        [OperationContract]
        DCGETUpdateDayCountCcyPairSpreadsDetails[] GetUpdateDayCountCcyPairSpreadsDetails_SwapPoint(bool blnSoft_Maturity_MODE); 


        /// <summary>
        /// Takes only the acting user; no currency, tenor or entity is passed.
        /// </summary>
        [OperationContract]
        bool DB_UpdateDayCountNewDetails(string strUserID);

        /// <summary>
        /// Inserts a whole set of tenors in one call and reports a single bool for all of them.
        /// </summary>
        [OperationContract]
        bool DB_InsertTenureINRatesSwapPointDetails(RatesSwapPoint[] I_RatesSwapPoint);

        #endregion
        #endregion

        #region 4. Yiled Curve
        #region 4.2 Add_MultipleTenors

        [OperationContract]
        CVPair[] GetRatesetRatesMoneyCcyDetails_YieldCurve();

        [OperationContract]
        CVPair[] GetCheckForCommomDataDetails_YieldCurve(bool I_blnCloseDbCon, bool blnSoft_Maturity_MODE);

        [OperationContract]
        CVPair[] GetQuotedDaysDetails_YieldCurve(bool blnSoft_Maturity_MODE);

        /// <summary>
        /// DB_GetYieldCurveCcyPairSpreadsDetails has the same three parameters and the same return
        /// type.
        /// </summary>
        [OperationContract]
        DCGetYieldCurveCcyPairSpreadsDetails2[] GetCcyPairSpreadsDetails_YieldCurve(string strYcType, string strViewData, bool isMakerModeON);

        /// <summary>
        /// Maker mode is passed as a bool, while the checker flag next to it is a string. Caller
        /// identity and host IP travel with the call.
        /// </summary>
        [OperationContract]
        bool InsertRatesNDFRate_YieldCurve(string strCCy, string strMaturity, string strRate, string strMid, string strBidSpot, string strAskSpot, string strBidAskFwd, string I_Id, string I_Pair, string StrTenorCode, string strYieldCurveCode, string strTenorDays, bool isMakerModeON, string strYCchecker_YN, string StrUserID, string strCurrentHostIPAddress);

        #endregion

        #region 4.3. View_YieldCurve2_0

        /// <summary>
        /// Returns DCGetYieldCurveCcyPairSpreadsDetails, not the "2" type returned by the
        /// neighbouring yield-curve reads, so their rows cannot be mixed without mapping.
        /// </summary>
        [OperationContract]
        DCGetYieldCurveCcyPairSpreadsDetails[] GetCcyPairSpreadsDetailsViewData_YieldCurve(string strviewdata, bool blnMultiEntityFlag, bool isMakerModeON, bool blnSoft_Maturity_MODE);

        [OperationContract]
        DCGetYieldCurveCcyPairSpreadsDetails2[] DB_GetYieldCurveCcyPairSpreadsDetails(string strYcType, string strViewData, bool isMakerModeON);

        #endregion

        #region 4.4. Update_DayCount

        [OperationContract]
        bool InsertTenureINRates_YieldCurve(string strCCy, string strMaturity, string strTenureDays, bool isMakerModeON);
        #endregion
        #endregion

        #region 7. HolidayCalendar
        #region 7.1. FillCcy

        [OperationContract]
        CVPair[] GetDecimalRatePlacesYield(string StrCurrency);
        #endregion

        #region 7.2_Add_HolidayCalendar

        #region  FillHolidayGrid

        /// <summary>
        /// Same shape as GetDecimalRatePlacesYield: one currency string in, a CVPair list out.
        /// </summary>
        [OperationContract]
        CVPair[] DB_GetDacimalRatePlacesSwap(string StrCurrency);

        /// <summary>
        /// Several calendar IDs arrive packed into one string, so the separator format is decided
        /// by the implementation.
        /// </summary>
        [OperationContract]
        bool DB_DeleteHolidayCalendar(string Global_Server_Date, string userID, string CurrentHostIPAddress, string calendarIDs, int EntityID);

        [OperationContract]
        DCReadHolidayCalendar[] ReadHolidayCalendar_CalenderFunctions(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency);

        /// <summary>
        /// The paged variant appends RowsPerPage and PageNumber to the unpaged parameter list.
        /// </summary>
        [OperationContract]
        DCReadHolidayCalendarPageing[] ReadHolidayCalendar_CalenderFunctionsPeging(string strFromdate, string strTodate, string strweekend, bool blnchkstate, string strcurrency, int RowsPerPage, int PageNumber);


        #endregion


        [OperationContract]
        DCLoadPairHolidayVolatility[] LoadPairHolidayVolatility_CalenderFunctions(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive, string strHolidayTo);

        /// <summary>
        /// Unlike the unpaged version above, the paged call has no strHolidayTo argument.
        /// </summary>
        [OperationContract]
        DCLoadPairHolidayVolatilityPaging[] LoadPairHolidayVolatility_CalenderFunctionsPaging(string strHolidayType, string strHoliday, bool blnHolidayDate, bool chkLoadActive, int RowsPerPage, int PageNumber);


        [OperationContract]
        CVPair[] GetEntity_CalenderFunctions();


        /// <summary>
        /// Month and year are plain ints, so the contract itself sets no range on them.
        /// </summary>
        [OperationContract]
        DCReadAllCurrencyHoliday[] ReadAllCurrencyHoliday_CalenderFunctions(int month, int year);


        [OperationContract]
        DCReadAllPairCurrency[] ReadAllPairCurrency_CalenderFunctions(int month, int year);


        [OperationContract]
        DCGetDateLookUpAuditTrail[] GetDateLookUpAuditTrail_CalenderFunctions(string strEntityID);


        /// <summary>
        /// Returns DCHolidayReturnValue rather than a bool, so the caller gets more than a success
        /// flag back from this save.
        /// </summary>
        [OperationContract]
        DCHolidayReturnValue UpdateInsertHolidayDef_CalenderFunctions(int EntityID, string UserID, string CurrentHostIPAddress, string globalServerDate, DCHoliday[] grdHolidayDef, DCCheckBox[] dtCheckBox);


        [OperationContract]
        DCFillHolidayCalendarAuditTrailGrid[] FillHolidayCalendarAuditTrailGrid_CalenderFunctions(string I_strFromDate, string I_strToDate, string I_strCurrency);


        [OperationContract]
        DCGetAllDateLookupDetails[] GetAllDateLookupDetails_CalenderFunctions(int int_EntityID, bool chkTrasactionDate, string I_TransFrom_Date, string I_TransTo_Date, string I_strPubDates, string I_strSort);


        [OperationContract]
        CVPair[] FillCurrency_CalenderFunctions();


        /// <summary>
        /// Dates are DateTime here, whereas FillPairDaysHoliday_CalenderFunctions below takes its
        /// start and end dates as strings.
        /// </summary>
        [OperationContract]
        DCFillDaysHoliday[] FillDaysHoliday_CalenderFunctions(System.DateTime strStartDate, System.DateTime strEndDate, string strccy, string strHolidayType);


        /// <summary>
        /// Despite the Get prefix, this call takes an array of rows plus the user, host IP and
        /// entity, and returns only a bool.
        /// </summary>
        [OperationContract]
        bool GetInsertUpdateHolidayCalander_CalenderFunctions(DCHolidayCalendar[] array, System.DateTime strStartDate, System.DateTime strEndDate, string strCCy, string strHolidayType, string strUserID, string strCurrentHostIPAddress, long lngEntityID);


        [OperationContract]
        DCFillPairDaysHoliday[] FillPairDaysHoliday_CalenderFunctions(string strStartDate, string strEndDate, string strccy, string strHolidayType);


        [OperationContract]
        DCReadCurrencyDefinition[] GetReadCurrencyDefinition_CalenderFunctions(string I_strFromDate, string I_strToDate, string Ccy_Pair);


        /// <summary>
        /// GetInsertOrUpdateRecordCcyPair_sales has an identical signature. StrNowDate's empty
        /// default exists only for C# callers of this interface.
        /// </summary>
        [OperationContract]
        bool GetInsertOrUpdateRecordCcyPair(DC_InsertOrUpdateRecordCcyPair[] array, string strStartDate, string strEndDate, string UserID, string CurrentHostIPAddress, int EntityID, string strHolidayType, string StrCurrencyPair, string StrNowDate = "");




        [OperationContract]
        bool GetInsertOrUpdateRecordCcyPair_sales(DC_InsertOrUpdateRecordCcyPair[] array, string strStartDate, string strEndDate, string UserID, string CurrentHostIPAddress, int EntityID, string strHolidayType, string StrCurrencyPair, string StrNowDate = "");

        /// <summary>
        /// Shares its three string arguments with GetReadCurrencyDefinition_CalenderFunctions and
        /// DB_ReadCurrencyDefinition; each returns a different type.
        /// </summary>
        [OperationContract]
        DCGetHolidayDefAuditTrailInfo[] GetHolidayDefAuditTrailInfo_CalenderFunctions(string I_strFromDate, string I_strToDate, string Ccy_Pair);


        [OperationContract]
        DCFillCurrencyCbo[] FillCurrencyCombo_CalenderFunctions();


        [OperationContract]
        CVPair[] FillCurrencyCombo_HolidayDef();



        [OperationContract]
        CVPair[] FillHolidayCombo_PairHoliday();



        /// <summary>
        /// Takes the same DCHolidaySetup array as IsValueExistPairHolidayDBName, so a set of rows
        /// can be checked and then saved with one object.
        /// </summary>
        [OperationContract]
        bool DB_UpdateInsertHolSetup(string GlobalServerDate, int EntityID, string strUserID, string strCurrentHostIPAddress, bool blnCheck_IU, DCHolidaySetup[] dt);



        /// <summary>
        /// The pair holiday ID is a string while the entity ID is an int.
        /// </summary>
        [OperationContract]
        bool DB_DeletePairHolidaySetup(string strCurrentHostIPAddress, string strUserID, int EntityID, string PairHolId);

        #endregion

        #region 7.3   Import_Holiday_Data

        #region  FillCurrencyCombo

        /// <summary>
        /// FillANY_CCYControl below has the same empty parameter list and return type; only the
        /// name distinguishes them.
        /// </summary>
        [OperationContract]
        CVPair[] FillCCY_ANYControl();

        [OperationContract]
        CVPair[] FillANY_CCYControl();

        #endregion

        [OperationContract]
        DCCurrencyPairControl[] FillCurrencyPairControl();


        [OperationContract]
        DCGetCurrencyPairs[] GetCurrencyPairs();



        [OperationContract]
        DCGet_ChecksystemdefineCcy[] Get_ChecksystemdefineCcy();



        /// <summary>
        /// The entity is an int here, as in GetAssetDefCcy, but DB_Get_MissingCurrencyFrom_AssetDef
        /// takes it as a string.
        /// </summary>
        [OperationContract]
        CVPair[] DB_AssetCcy(int I_RMY_Entity_ID); 


        [OperationContract]
        bool Holiday_Import_AuditTrail(string CurrentHostIPAddress, string UserID, string strServerDate, string ID, string StrIUDType, string Old_New_Flag);


        /// <summary>
        /// The delete and the insert/update below take the same row type, but with the host IP
        /// first here and last there.
        /// </summary>
        [OperationContract]
        bool DB_Delete_DateLookUp(string CurrentHostIPAddress, DC_InsetUpdateDateLookup[] row);


        [OperationContract]
        bool DB_InsetUpdateDateLookup(DC_InsetUpdateDateLookup[] dgvDataLookUp, string CurrentHostIPAddress);


        [OperationContract]
        DCReadDefinitionData[] Get_ReadDefinitionData(string Holidaytype, string I_strFromDate, string I_strToDate, string I_strCcy);


        [OperationContract]
        DCRead_HolidayData[] Read_HolidayData();

        /// <summary>
        /// The paged form of Read_HolidayData, with the two paging ints as its only arguments.
        /// </summary>
        [OperationContract]
        DCRead_HolidayDataPagging[] Read_HolidayDataPaging(int RowsPerPage, int PageNumber);


        /// <summary>
        /// No record ID is among the arguments; the five strings are all the call carries.
        /// </summary>
        [OperationContract]
        bool UpdateHolidayCalender(string Holiday_Name, string Holiday_Type, string Misc, string Holiday_Ccy, string holiday_date);


        [OperationContract]
        CVPair[] SelectIDHolidayCalender();


        [OperationContract]
        DCSelectIDHolidayCalender[] DB_SelectID_HolidayCalender(string holidayCcy, string holidayDate);


        /// <summary>
        /// IsIdentitySet is a bool, unlike the string flags used elsewhere in the holiday calls.
        /// </summary>
        [OperationContract]
        bool Insert_HolidayCalender(string holidayCcy, string holidaydate, string holidayName, string Misc, string holidayType, bool IsIdentitySet);


        [OperationContract]
        bool Delete_HolidayCalender_ImportDataFromExcel(string ID, string strHolidayType);


        /// <summary>
        /// Takes the same DCSelectIDHolidayCalender array that DB_SelectID_HolidayCalender returns,
        /// so that result can be passed straight in.
        /// </summary>
        [OperationContract]
        bool Delete_HolidayCalender_ImportDataFromExcel_By_SP(DCSelectIDHolidayCalender[] _oDB_SelectIDHolidayCalender);


        [OperationContract]
        CVPair[] SelectID_HolidayCalende_ImportDataFromExcel();


        [OperationContract]
        CVPair[] DB_GetCcyTableOnDate(string checkDate);


        /// <summary>
        /// Takes no arguments at all, so nothing in the request limits what it acts on.
        /// </summary>
        [OperationContract]
        bool Delete_HolidayCalender();

        #endregion

        #region 7.4_Read_HolidayData

        [OperationContract]
        DCReadHolidayDefinitionDetailsCcyPair[] DB_ReadCurrencyDefinition(string I_strFromDate, string I_strToDate, string Ccy_Pair); 


        [OperationContract]
        CVPair[] DB_Get_Entity_Logins(long I_EntityId);


        /// <summary>
        /// This report and the three below share one ten-argument signature: a type, entity, login,
        /// a date range as strings, and five bool filters.
        /// </summary>
        [OperationContract]
        DCRates_Yeild_Curve_Rpt[] DB_Rates_Yeild_Curve_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);


        [OperationContract]
        DCRates_Spot_Bid_Ask_Rpt[] DB_Rates_Spot_Bid_Ask_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);


        [OperationContract]
        DCAssetDef_Rpt[] DB_AssetDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);


        [OperationContract]
        DCCrossDef_Rpt[] DB_CrossDef_Rpt(string I_Type, long I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        #endregion

        #region 9. Rateset_Master

        /// <summary>
        /// Two unnamed string filters and a rate set ID, all strings.
        /// </summary>
        [OperationContract]
        DCFXRateSetMaster[] DB_Get_FX_Rateset_Master_Data(string I_str1, string I_str2, string RSID);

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

        /// <summary>
        /// The min and max bounds are strings, so numeric comparison depends on the service parsing
        /// them.
        /// </summary>
        [OperationContract]
        bool Get_FX_Rateset_Master_Min_Max(string I_strMin, string I_strMax, string I_CustSegType);

        [OperationContract]
        bool Chk_Dubli_Min_Max(string I_strMin, string I_strMax, string I_RatesetID);


        /// <summary>
        /// Saves a batch of master rows with one bool result; the user and host IP come from the
        /// caller.
        /// </summary>
        [OperationContract]
        bool DB_Save_FX_Rateset_Master(DCRateSetMaster[] I_UdtFX_Rateset_Master, string strUserID, string StrCurrentHostIPAddress);

        [OperationContract]
        bool DB_Delete_FX_Rateset_Master(string I_FXRateset_Id, string strUserID, string StrCurrentHostIPAddress);
        #endregion


        #region 10. Spread_Setup

        [OperationContract]
        DCGetCurrencyRSSP[] GetRatesetSpreadSetup(string TransactionType, string Status, string BankLocalCurrency, string StrShowAllCurrencyPair);

        [OperationContract]
        CVPair[] GetRateSetData(string strTranType);

        [OperationContract]
        string GetRateSetID(string FXRateSet_Name);

        [OperationContract]
        CVPair[] Get_TransactionType();

        /// <summary>
        /// The entity ID is a string here, whereas many other calls type it as int or long.
        /// isVerified is a bool.
        /// </summary>
        [OperationContract]
        bool InsertRateSetData(DCInsertRateSetData[] INRateSetSpreadData, string EntityID, string UserID, string UserIP, bool isVerified);

        #endregion


        #region 12. Excep_Rule_For_Off_Market_Control

        /// <summary>
        /// The audit-trail read at 631 takes the same ten string arguments and returns a different
        /// type.
        /// </summary>
        [OperationContract]
        DCSaveExceptionRuleOffMktControl[] ExceptionRuleForOffMarketControl(string I_str1, string I_str2, string I_str3, string I_str4, string I_str5, string I_str6, string I_str7, string I_str8, string I_str9, string RSID);



        [OperationContract]
        DCAudit_Trail_ExceptionRuleOffMktControl[] ExceptionRuleForOffMarketControl_Audit_Trail(string I_str1, string I_str2, string I_str3, string I_str4, string I_str5, string I_str6, string I_str7, string I_str8, string I_str9, string RSID);


        [OperationContract]
        CVPair[] Get_CCY_Common_Data_EROMKT();


        [OperationContract]
        CVPair[] Get_PricingComponent_Code_Data();


        /// <summary>
        /// Unlike DB_Delete_RegulatoryData below, this delete carries the user and host IP with the
        /// record ID.
        /// </summary>
        [OperationContract]
        bool Delete_ExceptionRuleForOffMarketControlData(string I_Id, string UserID, string CurrentHostIPAddress);


        [OperationContract]
        bool Save_ExceptionRuleOffMktControl(DCExceptionRuleOffMktControl[] I_UdtFX_ExceptionruleOffMarketCont, string UserID, string CurrentHostIPAddress);

        #endregion

        #region 13. Regulatory_Limit

        [OperationContract]
        DC_GetRegulatoryLimit[] DB_Get_RegulatoryLimit(string I_str1, string I_str2, string I_str3, string I_str4, string I_str5, string I_str6, string I_str7, string I_str8, string RSID);


        [OperationContract]
        CVPair[] Get_CCY_Common_Data();


        [OperationContract]
        CVPair[] Get_Purpose_Code_Data();


        /// <summary>
        /// Only the limit ID is sent; no user or host IP travels with this delete.
        /// </summary>
        [OperationContract]
        bool DB_Delete_RegulatoryData(string I_Limit_Id);


        [OperationContract]
        GetLimitDetailsResponse[] IXVITO_Regulatory_Customer_Limit_Get_Limit_Details(bool blnIsLog);


        [OperationContract]
        GetRegulatoryLimitResponse[] Get_RegulatoryLimit(string Agg_ID, bool isREG_Normal_Mode);


        /// <summary>
        /// Same arguments as Get_RegulatoryLimit, but returns the _Log response type.
        /// </summary>
        [OperationContract]
        GetRegulatoryLimitResponse_Log[] Get_RegulatoryLimit_Log(string Agg_ID, bool isREG_Normal_Mode);


        [OperationContract]
        GetTypeDetailsResponse[] IXVITO_Regulatory_Consol_Type_Get_Type_Details();


        #endregion

        #region 14. CrossDef(Maintain_Pair)

        [OperationContract]
        DCGetCrossDefDetails[] Get_CrossDef_Details(string I_AssetType, string I_ActiveFlag, string I_SearchString);


        /// <summary>
        /// Two strings with nearly identical names, strSaveAdditionalFieldInDCDDeals and
        /// strSaveAdditionalFieldsInDCDDeals, sit first and third. A swap compiles. intIndex's
        /// default of 0 is not in the WCF metadata.
        /// </summary>
        [OperationContract]
        bool Update_CrossDef_Details(string strSaveAdditionalFieldInDCDDeals, DCPairCrossDef[] I_udtCrossDef, string strSaveAdditionalFieldsInDCDDeals, int intIndex = 0);


        /// <summary>
        /// A ref parameter becomes an in/out message part in WCF, so a value the service assigns to
        /// the column name is returned to the caller.
        /// </summary>
        [OperationContract]
        bool CrossDef_Check_Column_Exists(ref string I_ColumnName);

        #endregion


        #region 15 AssetDef(Maintain_Asset_Def) 

        /// <summary>
        /// Same three-argument filter as Get_CrossDef_Details: asset type, active flag and search
        /// string.
        /// </summary>
        [OperationContract]
        DCGetAssetDefDetails[] Get_AssetDef_Details(string I_AssetType, string I_ActiveFlag, string I_SearchString);


        [OperationContract]
        bool DB_Update_AssetDef_Details(DCAssetDef_Details[] I_udtAssetDef, string I_strIUDTYPE, bool Rate_Interpolation_Basis);

        #endregion

        #region 16. Voleditor

        /// <summary>
        /// Returns DCGetVolsWithSmile2, while the save calls below take DCGetVolsWithSmile arrays,
        /// so rows read here need mapping before they are saved.
        /// </summary>
        [OperationContract]
        DCGetVolsWithSmile2[] GetVolsWithSmile(string pair, string strccy1, string strccy2, string StrVolUseBidAskPremiumSpread, string AppMode, string strg_ID_2);


        [OperationContract]
        bool Delete_Voleditor(string strpair, string I_SoftMaturity, int RSVID);


        [OperationContract]
        bool RatesVolatilitySmile_log_AuditSQL(string Pair, string softmaturity, string insertUpdateFlag, int RSV_ID, string strUserID, string strCurrentHostIPAddress);


        [OperationContract]
        CVPair[] DB_Get_Source();


        [OperationContract]
        CVPair[] DB_FillCurrencyCombo(string strAssetType);


        /// <summary>
        /// strAddEdit is ref, so the service's value comes back to the caller. Both
        /// StrGlobal_Server_Date and Global_Server_Date are passed. The DataTable and grid rows are
        /// serialized into the request.
        /// </summary>
        [OperationContract]
        bool InsertVolsWithSmile(string strpair, string Todate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread, DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string StrGlobal_Server_Date, string AppMode, string strUserID, string strCurrentHostIPAddress, int strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread);


        /// <summary>
        /// Shares most arguments with InsertVolsWithSmile but in a different order, so positional
        /// calls cannot be copied between them. strAddEdit is again returned through ref.
        /// </summary>
        [OperationContract]
        bool DB_Update_Voleditor(string strpair, string StrTodate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread, DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string strUserID, string strCurrentHostIPAddress, string Global_Server_Date, int StrEntityID, string AppMode, string strSaveDefaultValueInBidAskSpread);


        /// <summary>
        /// Returns an int rather than a bool, and like the update it hands strAddEdit back through
        /// ref.
        /// </summary>
        [OperationContract]
        int DB_Insert_Voleditor(string strpair, string Todate, ref string strAddEdit, DataTable I_Dt, string StrVolUseBidAskPremiumSpread, DCGetVolsWithSmile[] I_datagrid, string TimeStampBy, string AppMode, string strUserID, string strCurrentHostIPAddress, int strEntityID, string Global_Server_Date, string strSaveDefaultValueInBidAskSpread);

        #endregion

        #region Fixing Rate Setup

        [OperationContract]
        DCRead_FixingRateData[] Read_USD_NUSDFixingRate_Data(string strAllowMultipleOptionCut, string IO_udtFixingSpotRate, string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, long l_PriceProvider = 0, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false);

        /// <summary>
        /// Identical signature to Read_USD_NUSDFixingRate_Data. The four defaulted trailing
        /// arguments must be passed explicitly through generated proxies.
        /// </summary>
        [OperationContract]
        DCRead_FixingRateData[] Read_FixingRate_Data(string strAllowMultipleOptionCut, string IO_udtFixingSpotRate, string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, long l_PriceProvider = 0, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false);

        [OperationContract]
        bool IsReciprocalCcyExist(string I_strCcyPair);

        [OperationContract]
        double DB_Get_FXRate_USD(string strCcy1, string strCcy2, long ManualEntryOnOff = 0, long hwnd = 0);

        [OperationContract]
        CVPair[] GetCrossDefData();



        /// <summary>
        /// Save_FSRData below takes an overlapping set of arguments in a different order, adds
        /// strBusinessDate, and has no defaults. Most arguments on both are strings, so a
        /// positional mix-up compiles.
        /// </summary>
        [OperationContract]
        bool DB_Save_FSR_Data(DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, long l_PP_ID, string I_strAllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID, string Global_Server_Date, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false);

        /// <summary>
        /// The pair ID comes back as a double.
        /// </summary>
        [OperationContract]
        double getCurrencyPairId(string IPair);
        [OperationContract]
        string GetDepositCcy(string I_CcyPair);
        [OperationContract]
        string GetAlternateCcy(string I_CcyPair);
        [OperationContract]
        CVPair[] Get_PriceProviderUSD();
        [OperationContract]
        string GetSwapCcy(string I_CurrencyPair);
        /// <summary>
        /// Same shape as GetAlternateCcy above, as DepositCcy is to GetDepositCcy.
        /// </summary>
        [OperationContract]
        string AlternateCcy(string IPair);
        [OperationContract]
        string DepositCcy(string IPair);
        /// <summary>
        /// A plain numeric helper exposed as an operation, so every use costs a service round trip.
        /// </summary>
        [OperationContract]
        double ZeroCheck(double dblInput);
        [OperationContract]
        CVPair[] Read_All_OptionCutLoc(string I_EventType);

        [OperationContract]
        bool GetIsColumnExists_FixSptRateUSD(string strTblName, string strFieldName);

        [OperationContract]
        CVPair[] DB_Read_NUSD_AllOptionCutLoc(string I_EventType);

        [OperationContract]
        CVPair[] Get_NUSD_CrossDefData();

        [OperationContract]
        string Get_NUSD_DepositCcy(string IPair);

        /// <summary>
        /// Returns a single object rather than an array. The option cut argument defaults to empty
        /// only for direct C# callers.
        /// </summary>
        [OperationContract]
        DCGetCurrencyCrossRate_NUSD GetCurrencyCrossRate_NUSD(string I_strCrossRatePair, string strAllowMultipleOptionCut, string I_strOptionCut = "");


        [OperationContract]
        DCRead_FixingRateData[] Read_FixingRateData_NUSD(string I_strAsset_Type, bool I_blnUSDBased, string I_strPair_Like, long l_PriceProvider, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strAllowMultipleOptionCut, string I_strOCL = "", string strShowPriceProvider = "N", bool p_blnIs_PriceProvider_ID_Exists = false);

        [OperationContract]
        DCRead_FixingRateData[] Read_FixingRate_Data1_NUSD(string strAllowMultipleOptionCut, string I_strAsset_Type, bool I_blnUSDBased, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string I_strOCL = "");

        /// <summary>
        /// Identical signature to IsReciprocalCcyExist above.
        /// </summary>
        [OperationContract]
        bool Is_ReciprocalCcyExist(string I_strCcyPair);

        [OperationContract]
        bool Save_FSRData(DCFixingSpotRate[] IA_udtFixingSpotRate, string I_strOCL, long l_PP_Id, string I_AllowUserToSaveFixingDate, string strAllowMultipleOptionCut, string strEnableAuditTrailFunctionalityForRatesImport, string StrUserID, string StrCurrentHostIPAddress, string AllowFixingRateUpdateInIndexTables, string strUpdate_CutOff_Time_From_Fixing_Rate_Setup_Screen, string strBusinessDate, string Global_Server_Date, string strShowPriceProvider, bool p_blnIs_PriceProvider_ID_Exists);


        #endregion
        #endregion

        #region Database 2 Operation

        #region Defination-Migration
        #region 1. AssetDef
        /// <summary>
        /// The cache window is an int count of days, measured from the DateTime passed in.
        /// </summary>
        [OperationContract]
        DCGet_HolidayCcyPairs[] GetHolidayCcyPairs(int _HolidayCacheDays, DateTime _HolidayRangeFrom);
        #endregion

        #region global.asx
        [OperationContract]
        DCMaturity[] FillMaturityMaster();
        #endregion
        #region global.asx
        [OperationContract]
        DCStrike[] FillStrikeMaster();
        #endregion
        #endregion


        #region Optionspread
        #region Module1->frmAddEditCcyPairSpreads


        #region Entity
        [OperationContract]
        EntityDTO[] GetEntity();
        #endregion 

        #region Entity

        /// <summary>
        /// DB_SalesSpreadCrossDefCcy below takes the same entity int and returns the same DTO type.
        /// </summary>
        [OperationContract]
        DB_CrossDefCcyDTO[] DB_CrossDefCcy(int I_ROS_Entity_ID);

        [OperationContract]
        DB_CrossDefCcyDTO[] DB_SalesSpreadCrossDefCcy(int I_ROS_Entity_ID);



        #endregion Entity 
        #endregion

        [OperationContract]
        OptionSpread_CommonDataDTO[] DB_GetQuotedDays_OptionSpread();

        /// <summary>
        /// The timestamp is supplied by the caller as a DateTime, so the stored time reflects the
        /// client's clock.
        /// </summary>
        [OperationContract]
        bool DB_InsertMissingCcyPair_In_Rateset_Optionspread(string ID, string CODE, string CvpEntityText, string I_ROS_Entity_ID, string Data_Value, DateTime currentDateTime);

        [OperationContract]
        int DB_GetCCyCount();

        [OperationContract]
        GetSpreadTableDTO[] DB_GetCcyPair_Spreads_optionSpread(int EntityID, string strEnableMultiEntity);

        /// <summary>
        /// DB_Update_OptionSpread_Details and the two sales-spread updates share this signature and
        /// DTO type, so only the operation name chooses the target.
        /// </summary>
        [OperationContract]
        bool DB_Update_RatesSet_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime);

        [OperationContract]
        bool DB_Update_OptionSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime);

        #endregion Module1->frmAddEditCcyPairSpreads

        #region Module2->frmAddEditCcyPairSpreadsSalesSpread
        [OperationContract]
        OptionSpread_CommonDataDTO[] DB_GetQuotedDays_SalesSpread();

        [OperationContract]
        bool DB_InsertMissingCcyPair_In_Rateset_Salesspread(string I_intCcyPairID, string I_strCcyPair, string I_strEntityName, string I_intROS_Entity_ID, string I_Data_Value, DateTime currentDateTime);

        [OperationContract]
        GetSalesSpreadTableDTO[] DB_GetCcyPair_Spreads_SalesSpread(int EntityID, string strEnableMultiEntity);
        [OperationContract]
        bool DB_Update_RatesSet_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime);
        [OperationContract]
        bool DB_Update_SalesSpread_Details(Update_RatesSet_OptionSpread_DetailsDTO[] arrayobj, DateTime currentDateTime);
        #endregion Module2->frmAddEditCcyPairSpreadsSalesSpread
        #endregion Optionspread


















        #region YieldCurveDiffCommon

        /// <summary>
        /// The common-data value and tenor code reference are strings, and Condition is a bool
        /// whose meaning is set by the implementation.
        /// </summary>
        [OperationContract]
        DB_Check_For_Common_DataDTO[] DB_Check_For_Common_Data(bool Condition, string strYield_Curve_Diff_Common_Data_Value, string strYieldcurvetenorcodereference);

        [OperationContract]
        bool DB_Delete_Previous_RatesYieldCurve_Details(string strYield_Curve_Diff_Common_Data_Value, bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);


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
        BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuotedDays_YieldCurve(bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);

        [OperationContract]
        DB_GETCcyPairSpreadsDTO[] DB_GETCcyPairSpreads(bool blnMultiEntityFlag, bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);

        [OperationContract]
        DB_GETCcyPairSpreadsDTO[] DB_GETCcyPairSpreads_Commodity(bool blnMultiEntityFlag, bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);

        [OperationContract]
        BRT_DB_AssetDefCcyDTO[] BRT_DB_CcyCodeCount();

        [OperationContract]
        bool DB_InsertIN_MMHistoy(string strCCy, string strMaturity, string strRate, DateTime currentDateTime);

        /// <summary>
        /// The rate and maturity are strings, and soft maturity mode is passed as a bool with the
        /// user and host IP.
        /// </summary>
        [OperationContract]
        bool DB_InsertINTO_RatesYieldCurve(string strCCy, string strMaturity, string strRate, string strYieldcurvetenorcodereference, bool blnSoft_Maturity_MODE, string UserID, string CurrentHostIPAddress);


        [OperationContract]
        BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuotedDays(bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);


        /// <summary>
        /// The multi-entity switch is a string here, while DB_GETCcyPairSpreads takes a bool for a
        /// similarly named setting.
        /// </summary>
        [OperationContract]
        dtImportBoardRateDTO[] DB_GETCcyPair_Spreads_DuringImport(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, string strCurrency);

        [OperationContract]
        dtEntrateDTO[] DB_Get_Entity_Rate_Details(string EntityID, string strLoginId);


        [OperationContract]
        DB_Check_For_Common_DataDTO[] DB_GetQuotedDays_UpdateDayCount(bool blnSoft_Maturity_MODE, string strYieldcurvetenorcodereference);


        [OperationContract]
        bool DB_InsertTenureIN_RatesYieldCurve(dtSaveDTO[] arrayobj);

        /// <summary>
        /// Only the acting user is passed.
        /// </summary>
        [OperationContract]
        bool DB_Update_YieldCurve(string AppUser);


        [OperationContract]
        BRT_DB_Get_Missing_QuotedDaysDTO[] DB_GetQuoted_Days(bool condition, bool blnSoft_Maturity_MODE);

        [OperationContract]
        BRT_DB_AssetDefCcyDTO[] DB_Get_CCyCount();

        [OperationContract]
        DB_Display_HistoryDTO[] DB_Display_History(bool blnSoft_Maturity_MODE, string strMaturitTOHistory, string strCCyTOHistory, DateTime ServerDate);

        [OperationContract]
        getGetEntityRateDetailsDTO[] GetEntityRateDetails(string strEntityID, string strLoginId);

        [OperationContract]
        CVPair[] Get_RatesetNameValue(string strRateSetName, string strLoginId);

        [OperationContract]
        getQuotedDaysDTO[] GetQuotedDays_MoneySpread(bool blnSoft_Maturity_MODE);


        /// <summary>
        /// The entity ID is a string here but a long in GetCcyPair_Spreads_Commodity below.
        /// </summary>
        [OperationContract]
        getCcyPair_SpreadsDTO[] GetCcyPair_Spreads(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, string I_vntROS_Entity_ID, string strCmdLoanRate_IS_Clicked);
        [OperationContract]
        getCcyPair_SpreadsDTO[] GetCcyPair_Spreads_Commodity(bool blnSoft_Maturity_MODE, string g_EnableMultiEntity, long I_vntROS_Entity_ID, string strCmdLoanRate_IS_Clicked);

        /// <summary>
        /// Returns a PelroRioCommonResponse rather than a bool, so the caller can receive more than
        /// a success flag.
        /// </summary>
        [OperationContract]
        PelroRioCommonResponse UpdateRateset_RatesMoneySpreadDetails(getrateSetRateMoneyDTO[] ratesDTO, string strEntity, int intEntityID, string UserID, string sMsg);

        [OperationContract]
        AssetDefCcyDTO[] GetAssetDefCcy(int I_RMY_Entity_ID);

        [OperationContract]
        GetQuotedDaysNDTO[] GetQuotedDaysN(int I_RMY_Entity_ID);

        [OperationContract]
        PelroRioCommonResponse InsertMissingCcyInRatesetRatesMoney(string I_strCcy, string I_strEntityName, int I_intRMY_Entity_ID, string I_Data_Value, int I_intCcyID, string UserID, string strBoardRateAuditTrail);

        [OperationContract]
        int GetCCyCount();

        [OperationContract]
        AssetDefCcyDTO[] GetCcyPairSpreads_DuringImport(string strCurrency);

        [OperationContract]
        PelroRioCommonResponse SaveYieldSpred_MaturityBR(getrateSetRateMoneyDTO[] ratesDTO, string strEntity, int intEntityID);
        #endregion
        /// <summary>
        /// The whole file travels as one byte array inside the message, so its size is bounded by
        /// the binding's message and array quotas. The two import calls below follow the same
        /// pattern.
        /// </summary>
        [OperationContract]
        FixingSpotRate_USD_ImportContracts[] GenerateFilesFromByteUSD(long ientity, byte[] FileData, string name);

        #region 11. FixingRates_Cross

        [OperationContract]
        FixingCrossRate_NonUSD_ImportContracts[] GenerateFilesFromByteNonUSD(long ientity, byte[] FileData, string name);

        #endregion

        #region 7.3   HolidayImport

        [OperationContract]
        DCRead_HolidayData[] GenerateFilesFromByteHolidayImp(long ientity, byte[] FileData, string name);

        #endregion


        #region HolidayDef

        #region BankLocalCurrencyDefinition.asx

        [OperationContract]
        CVPair[] FillCurrency_HolidayDef();

        #endregion

        #region HolidayExchange

        [OperationContract]
        CVPair[] FillExchange_HolidayDef();

        #endregion

        #endregion

        #region exportfunct

        [OperationContract]
        GetQuotedDaysNDTO[] DB_Get_QuotedDays();

        [OperationContract]
        AssetDefCcyDTO[] DB_Get_MissingCurrencyFrom_AssetDef(string RMY_Entity_ID);

        /// <summary>
        /// Its array parameters are exactly the types returned by DB_Get_QuotedDays and
        /// DB_Get_MissingCurrencyFrom_AssetDef, so those results can be passed straight in.
        /// </summary>
        [OperationContract]
        bool DB_Insert_MissingCurrency_In_RateSet_RateMoney(getrateSetRateMoneyDTO arrgetrateSetRateMoney, AssetDefCcyDTO[] arrAssetDefCcyDTO, GetQuotedDaysNDTO[] arrGetQuotedDaysNDTO);        

        #endregion

        #region Field.vb

        [OperationContract]
        CVPair[] getMarketType();


        [OperationContract]
        CVPair[] getAssetType();


        [OperationContract]
        CVPair[] GetSector();

        [OperationContract]
        CVPair[] GetBNMPurposeCode();

        /// <summary>
        /// Takes the same DCHolidaySetup array that DB_UpdateInsertHolSetup saves.
        /// </summary>
        [OperationContract]
        bool IsValueExistPairHolidayDBName(DCHolidaySetup[] dt);

        #region Definition_Migration_Common_Func::IsValueExist


        #endregion

        #endregion


        #region VolatilityPage

        [OperationContract]
        CVPair[] Get_Vol_Exchange();

        [OperationContract]
        CVPair[] Get_Vol_Underlying_Filter(string strExchange);

        [OperationContract]
        DCGetVolatility[] GetVolatility(string strCode, string strExchange);

        /// <summary>
        /// Returns an int instead of a bool.
        /// </summary>
        [OperationContract]
        int Save_Volatility(DCGetVolatility[] I_Udt_Volatility);

        /// <summary>
        /// FlagChkYN is a string flag, and the user and host IP travel with the delete.
        /// </summary>
        [OperationContract]
        bool Delete_Volatility(string I_EVS_Id, string strUserID, string StrCurrentHostIPAddress, string strExchange, string strCode, string FlagChkYN);

        #endregion

        #region DCD changes for equity

        #region Function GetQuotedAgainst of Module1

        [OperationContract]
        CVPair[] GetQuotedAgainst();


        #endregion Function GetQuotedAgainst of Module1


        #region Function GetIndustrySector of Module1

        [OperationContract]
        CVPair[] GetIndustrySector();

        #endregion Function GetIndustrySector of Module1

        #region Function GetSubSector of Module1

        [OperationContract]
        CVPair[] GetSubSector();


        #endregion Function GetSubSector of Module1

        #region Function GetCity of Module1

        [OperationContract]
        CVPair[] GetCity();

        #endregion Function GetCity of Module1

        #region Function GetSectorFieldData of Module1

        [OperationContract]
        CVPair[] GetSectorFieldData();

        #endregion Function GetSectorFieldData of Module1

        #region Function GetCountry of Module1

        [OperationContract]
        CVPair[] GetCountry();


        #endregion Function GetCountry of Module1


        #region Function GetStockTypeFieldData of Module1

        [OperationContract]
        CVPair[] GetStockTypeFieldData();

        #endregion Function GetStockTypeFieldData of Module1

        #region Function DB_Update_AssetDef_Log of Module1

        /// <summary>
        /// Same five parameters as DB_Update_AssetDef_Log, but none of them has a default.
        /// </summary>
        [OperationContract]
        bool DB_Update_AssetDef_Log_EQC(string ID, string strIUDType, string strCurrentHostIPAddress, string StrUserID, string StrNowDate);

        #endregion Function DB_Update_AssetDef_Log of Module1

        #region Function GetAssetDeatils of Module1

        [OperationContract]
        DCGetAssetDeatils_EQC[] GetAssetDeatils_EQC();

        #endregion Function GetAssetDeatils of Module1

        #region Function DB_ActivateDeactivateAssetDef of Module1

        /// <summary>
        /// StrCode defaults to empty only for direct C# callers of this interface.
        /// </summary>
        [OperationContract]
        bool DB_ActivateDeactivateAssetDef_EQC(int intID, string strADFlag, string strStanderdPair, string strReversePair, string strLendingRatioYN_VALBETRO, string StrCode="");

        [OperationContract]
        bool Update_VerifiyFlagAssetDef(int intID, string strverifyFlag);

        #endregion Function DB_ActivateDeactivateAssetDef of Module1

        #region Function InsertUpdateAssetDefDeatis of Module1

        /// <summary>
        /// Takes DCAssetDef_EQC, while InsertUpdateAssetDefDeatis_AssetDef takes
        /// DCAssetDef_Temp_EQC, and it adds a maker-checker switch.
        /// </summary>
        [OperationContract]
        bool InsertUpdateAssetDefDeatis_AssetDef_EQC(string ShowExtraFieldforChineasesupport, string strUseNDFField, string I_InsertUpdateType, DCAssetDef_EQC IUdt_AssetDef,string StrUseMakerCheckerInAssetDef, string userID);

        #endregion Function InsertUpdateAssetDefDeatis of Module1

        #region Function GetAllAssetDeatils of Module1

        /// <summary>
        /// isMakerModeON is a string here but a bool in the yield-curve calls.
        /// </summary>
        [OperationContract]
        DCGetAllAssetDeatils_EQC[] GetAllAssetDeatils_AssetDef_EQC(string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData);
        #endregion Function GetAllAssetDeatils of Module1



        #region Function GetAssetDeatilsWithFilter of Module1

        [OperationContract]
        DCGetAssetDeatilsWithFilter_EQC[] GetAssetDeatilsWithFilter_AssetDef_EQC(string MarketType, string AssetType, string strActiveFlag, string Code, string _strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string ShowExtraFieldforChineasesupport, string strUseNDFField, string StrUseMakerCheckerInAssetDef, string isMakerModeON, string StrViewData);

        #endregion Function GetAssetDeatilsWithFilter of Module1

        #region Function GetAllAssetCrossPrioOrderDetails of Module1

        [OperationContract]
        DCAllAssetCrossPrioOrderDetails_EQC[] GetAllAssetCrossPrioOrderDetails_PairCrosses_EQC(string strCaptureExternalCodeForYearBasis, string strUseNDFField, string StrSearch, string MarketType, string AssetType, string viewType);

        #endregion Function GetAllAssetCrossPrioOrderDetails of Module1

        #region Function InsertUpdate_PairCrosses of Module1

        /// <summary>
        /// Lacks the two trailing switches of InsertUpdate_PairCrosses, and its first five strings
        /// are in a different order.
        /// </summary>
        [OperationContract]
        bool InsertUpdate_PairCrosses_EQC(string strFXBOS_ShowAdditional_Fields_For_EQ_AssetType, string strCaptureExternalOptionPositionSystemStaticField1, string strShowCutOffTimeOnCrodssDef, string strUsePairLevelDeltaHedgeSpotSpread, string strCaptureExternalCodeForYearBasis, string I_InsertUpdateType, DCPairCrossesReq IUdt_CrossDef, long lngCDId, string UseSpotTwoWayQuote, string strUseNDFField);

        #endregion Function InsertUpdate_PairCrosses of Module1

        #region Function VerifyRecordsByChecker of Module1

        [OperationContract]
        bool VerifyRecordsByChecker(DCVerifyByChecker VerifyRecord);

        #endregion Function VerifyRecordsByChecker of Module1

        #region Function AssetDef_Check_Column_Exists123 of Module1

        #endregion Function AssetDef_Check_Column_Exists123 of Module1

        #region Function UpdateCrossDefLog of Module1

        /// <summary>
        /// The timestamp is a DateTime here, unlike the string used by
        /// UpdateCrossDefLog_PairCrosses.
        /// </summary>
        [OperationContract]
        bool UpdateCrossDefLog_PairCrosses_EQC(string ID, string strIUDType, string strUserID, string strCurrentHostIPAddress, DateTime StrNowDate);

        #endregion Function UpdateCrossDefLog of Module1

        #region Function CheckForDuplicateRecord of Module1

        [OperationContract]
        bool CheckForDuplicateRecord_EQC(string Code);

        #endregion Function CheckForDuplicateRecord of Module1

        #region Function GetLeftRightPair of Module1

        [OperationContract]
        DCLeftRightPair[] GetLeftRightPair(string code);

        #endregion Function GetLeftRightPair of Module1
        #endregion DCD changes for equity

        /// <summary>
        /// The object goes to the service as a serialized copy, so changes made on the service side
        /// reach the caller only through the returned instance.
        /// </summary>
        [OperationContract]
        DC_Global_Var Get_ImportFilePath(DC_Global_Var Obj_Global, string ProductName, string TemplateName, int strEntityID, string EventName, string LoginID);

        [OperationContract]
        bool DeleteHoliday(string ITaskId);

    }
    #endregion
}

/*
 * Declares the WCF service contract through which callers fetch reference and market data, as its
 * operation names and return types indicate: currency decimal settings, pair and settlement
 * details, spot and cross rates, date lists, pricing bands and spreads, publish details, rollover
 * status and staleness checks. Every operation uses default request-reply settings and is exposed
 * under its own method name, so clients bind to that exact name and parameter list. Most
 * operations take plain strings and return an array of data contracts, a scalar, or one response
 * object, and many end with the same I_ProductCode and I_Mode pair. The interface holds no state
 * and fixes no call order.
 */
namespace PelroRio.Services.PelroRio_GetAll_Market_Data
{
	using System.ServiceModel;
	using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;
	
	
	/// <summary>
	/// With no arguments, the contract name is the interface name and the namespace is the WCF
	/// default, so renaming the interface changes the contract that clients see. Being internal
	/// keeps it out of other assemblies at compile time, but WCF can still host a non-public
	/// contract.
	/// </summary>
	[ServiceContractAttribute()]
	internal interface IPelroRio_GetAll_Market_Data
	{
		
		/// <summary>
		/// The eight currency decimal operations that start here have identical parameters and
		/// return type. Only the method name selects the variant. Because all three arguments are
		/// strings, the compiler will not catch arguments passed in the wrong order.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyPairDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankBaseCurrencyPairDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyPairDecimalRate(string I_EntityID, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DCI_Get_Base_Local_Currency_Details[] GetBankLocalCurrencyPairDecimalAmount(string I_EntityID, string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// The variant for a selected pair further down takes these same three arguments and adds
		/// I_Pair at the end. Callers of that variant must keep this order and append the pair.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Entity_Pair_Settlement_Details[] DB_Get_Entity_Pair_Settlement_Details(string I_EntityID, string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// This operation mixes eight string parameters with one bool placed between them, so
		/// positional calls must line up exactly. The bool is the only argument whose type the
		/// compiler checks.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Pair_Details[] DB_GetEntity_Tradable_Pairs(string I_Asset_Identifier, string I_EntityID, string I_ProductID, string I_EntityName, string I_DepoCcy, string I_AlternateCcy, bool bFetchOnlyStandardPairs, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Pair_Details[] DB_Get_Pair_Details(string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// The fixing date comes back as a string rather than a DateTime. Its format is set by the
		/// implementation, and callers must parse it themselves.
		/// </summary>
		[OperationContractAttribute()]
		string DB_Get_BookbasedFixingDate(string I_BookID, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Maturities[] DB_GetMaturities_List(string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// All nineteen parameters are strings, including the dates, day counts and flag-like
		/// values such as IsRollOverMode. Nothing in the signature checks their format or order, so
		/// a swapped argument compiles and is caught only by the implementation, if at all.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Dates[] DB_GetDates_List(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, string Tenor, string DR_Settlement_Date, string CR_Settlement_Date, string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate, string EntityID, string Tenor_Code, string Prem_Settlement_Days, string UseProductInDateMetadataDefinition, string ProductId, string sSpecialShortTermMaturityThresholdBasedOn, string sSpecialShortTermMaturityThreshold, string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// This and the following seven amount and margin lookups take only product code and mode.
		/// Each returns its limit as a string, so turning it into a number is left to the caller.
		/// </summary>
		[OperationContractAttribute()]
		string DB_GetSingleDeals_Min_AmountInfo(string I_ProductCode, string I_Mode);		
		
		[OperationContractAttribute()]
		string DB_GetSingleDeals_Max_AmountInfo(string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		string DB_GetMultiSingleDeals_Min_AmountInfo(string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		string DB_GetMultiSingleDeals_Max_AmountInfo(string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		string DB_GetMultiTotalDeals_Min_AmountInfo(string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		string DB_GetMultiTotalDeals_Max_AmountInfo(string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		string DB_GetMultiSingleDeals_Min_MarginInfo(string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		string DB_GetMultiTotalDeals_Min_MarginInfo(string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// The three spot rate operations return a non-nullable double. A result can therefore
		/// never be null over the contract, and any "no rate" case has to be expressed as a value
		/// or a fault.
		/// </summary>
		[OperationContractAttribute()]
		double DB_Get_Spot_Bid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		double DB_Get_Spot_Ask_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// Here the pair is passed as two separate assets. The actual-pair variants further down
		/// take a single pair string instead, so the two families are not interchangeable at the
		/// call site.
		/// </summary>
		[OperationContractAttribute()]
		double DB_Get_Pair_Decimal_Rate(string I_Asset1, string I_Asset2, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		double DB_Get_Pair_Pointshift(string I_Asset1, string I_Asset2, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		double DB_Get_Pair_SpotFactor(string I_ActualPair, string I_ProductCode, string I_Mode);		
		
		[OperationContractAttribute()]
		string DB_Get_Pair_DecimalAmount(string Ccy, string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// The result is a string, not a bool or enum. Callers must compare it against whatever
		/// text the implementation returns.
		/// </summary>
		[OperationContractAttribute()]
		string get_Call_Put(string I_Asset1, string I_Asset2, string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// This is the only rollover check here that returns a plain bool. DB_IsDealRolledOver
		/// further down returns an array of status contracts instead.
		/// </summary>
		[OperationContractAttribute()]
		bool DetectDuplicateRollover(string parent, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Rollover_Deal_Details[] get_Values_From_Deal(string DealNo, string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// Only the deal number is taken, with no product code or mode. GET_DB_FindDealRootDetails
		/// below reaches similar data through a request object from the rollover data contract
		/// namespace.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Rollover_Root_Details[] FindDealRootDetails(string DealNo);		
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Metal_Currency_Pair_Details[] DB_Get_Metal_CurrencyPair_Details(string I_strMetalCurrencyGroupName, string I_EntityID, string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// This operation has two bool switches and, unlike most operations, no I_ProductCode or
		/// I_Mode trailing pair.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Product_Details[] DB_Get_Products(string EntityId, bool DCDMCP_AllowDynamicCustomerProductMapping, bool isMultiEntityEnabled);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Notional_Band[] DB_Get_NotionalBand(string I_Ccy, string I_EntityID, string I_ProductCode);
		
		/// <summary>
		/// DB_Get_FXRate, GetSimpleCrossRate and GetCrossRate share one signature of two currency
		/// strings returning a double. The caller's choice of operation name is the only thing that
		/// separates them.
		/// </summary>
		[OperationContractAttribute()]
		double DB_Get_FXRate(string I_DepoCcy, string I_AltCcy);
		
		[OperationContractAttribute()]
		double GetSimpleCrossRate(string I_DepoCcy, string I_AltCcy);		
		
		[OperationContractAttribute()]
		double GetCrossRate(string I_DepoCcy, string I_AltCcy);
		
		/// <summary>
		/// The maturity band lookup takes a product code, while the yield band lookup below does
		/// not. The delta band lookup takes both ProductCode and ProductID.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Maturity_Band[] DB_Get_MaturityBand(string I_DepoCcy, string I_EntityID, string I_ProductCode);		
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Yield_Band[] DB_Get_YieldBand(string I_DepoCcy, string I_EntityID);		
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Delta_Band[] DB_Get_DeltaBand(string I_CcyPair, string I_EntityID, string ProductCode, string ProductID);
		
		/// <summary>
		/// This operation takes twenty-one arguments. The band arguments share names with the band
		/// lookups above, but the contract does not link them, and all of them are strings. The two
		/// bools sit in the middle, after I_BookName, so positional order must be kept exactly.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Special_Spread[] DB_Get_SpecialSpread(string I_EntityID, string I_NotionalBand, string I_MaturityBand, string I_YieldBand, string I_DeltaBand, string I_CustomerGroup, string I_CustomerType, string I_CustomerName, string I_DealerName, string I_BookName, bool bCaptureSpreadsByProduct, bool bCaptureSpreadsByValidDateRange, string TradeDate, string I_ProductCode, string I_DepoCcy, string I_AltCcy, string I_DealerGroup, string I_CustomerIdType, string I_CustomerRelPckCode, string I_CustomerStaffIndicator, string I_Location);
		
		/// <summary>
		/// Inputs are wrapped in a single request data contract instead of separate parameters.
		/// Adding a field to that contract does not change this operation's signature.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Response_Exception_Rules[] GET_Exception_Rules(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Request_Exception_Rules oRequestParam);
		
		/// <summary>
		/// bEnableProductBasedTenorDefinition is typed as a string, not a bool. Which text counts
		/// as enabled is decided by the implementation.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.EntityMemberDetails[] DB_GetDetailsFromEntityMemberMap(string MemberType, string EntityId, string bEnableProductBasedTenorDefinition, string sProductId);
		
		[OperationContractAttribute()]
		string DB_Get_Quote_Validity_Period(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Request_Quote_Validity oRequestParam);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.BaseAndLocalCurrencyDefinitionDetails[] DB_GetBaseAndLocalCurrencyDefinitionDetails(string DepoCcy, string EntityId);
		
		/// <summary>
		/// Both deal status checks take only the deal number and return arrays, so an empty array
		/// is a possible answer that callers must handle.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.RolloverStatus[] DB_IsDealRolledOver(string sDealNumber);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ExercisedStatus[] DB_IsDealExercised(string sDealNumber);
		
		/// <summary>
		/// The four other-interest-rate variants differ only in their inputs. FDRT and MMSP take a
		/// currency and a rate set, OPSP adds pair, entity and product, and RMSP takes two
		/// currencies and an entity without any rate set.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates[] GetOtherInterestRates_FDRT(string sDepoCcy, string RateSetName);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates[] GetOtherInterestRates_MMSP(string sDepoCcy, string RateSetName);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates[] GetOtherInterestRates_OPSP(string sDepoCcy, string RateSetName, string sCurrencyPair, string EntityId, string sProductID);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.OtherInterestRates[] GetOtherInterestRates_RMSP(string sDepoCcy, string sAltCcy, string EntityId);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.CurrencyPairs[] DB_Get_CurrencyPairsForQuoteDetails(string EntityId, string VolatilitySurfaceModel, bool VolQueryCheckDailyPublishing, string I_ProductCode);
		
		/// <summary>
		/// The next four publish lookups take no parameters, so their results cannot be narrowed by
		/// entity, product or pair at the call.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_Get_PublishSpreadTiers();
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_Get_PublishTriggers();
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_Get_TenorsForQuoteDetails();
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_Get_StrikePointsForQuoteDetails();
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.NotionalTierSpreads[] DB_Get_NotionalTierNames(string EntityId, string ProductId);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishCommonData[] DB_GetLoginTierForPublishDetails(string LoginId);
		
		/// <summary>
		/// This operation, the _WithDates variant after it and DB_Get_LastPublishedDetails have
		/// identical parameter lists and return a single QuotePublishDetails rather than an array.
		/// CustomerYieldRoundingDecimals is the only int parameter among them.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails DB_Get_TodayPublishedDetailsForLoginTier(string EntityId, string sTenor, string sLoginTier, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals, bool bEnableBookBasedPublish);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails DB_Get_TodayPublishedDetailsForLoginTier_WithDates(string EntityId, string sTenor, string sLoginTier, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals, bool bEnableBookBasedPublish);
		
		[OperationContractAttribute()]
		bool DB_CheckIfIndicativeYieldPublishedToday(string ProductId, string EntityID);
		
		[OperationContractAttribute()]
		string DB_Get_PublishAtDateTime(string EntityId);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetails DB_Get_LastPublishedDetails(string EntityId, string sTenor, string sLoginTier, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals, bool bEnableBookBasedPublish);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StrikeDetails[] DB_Get_ShiftLevelForStrikePoints(string currencyPair, string ProductId);
		
		/// <summary>
		/// This is the only parameterless operation returning a bool.
		/// </summary>
		[OperationContractAttribute()]
		bool IsPublishRecommenedTableExists();
		
		/// <summary>
		/// Both selected-pair publish operations take two separate pair strings and share one
		/// signature. They differ only by name, with or without _WithDates.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetailsForPairs DB_Get_TodayPublishedDetailsForSelectedPair(string EntityId, string sTenor, string sCCyPair_S, string sCCyPair_R, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.QuotePublishDetailsForPairs DB_Get_TodayPublishedDetailsForSelectedPair_WithDates(string EntityId, string sTenor, string sCCyPair_S, string sCCyPair_R, string sProductId, string CustomerYieldRoundingMethod, int CustomerYieldRoundingDecimals);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.NotionalTierSpreads[] DB_Get_NotionalTierSpreads(string EntityId, string ProductId, string SpreadType, string DenominationUnit);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.CrossPairDetails[] DB_Get_CrossPairs_AssetDetails(string CurrencyPair);
		
		[OperationContractAttribute()]
		string IsGoodOrder(string Asset1, string Asset2);
		
		[OperationContractAttribute()]
		string DB_Get_PublishDetails_Count(string sCcyPair, string ProductId, string EntityId);
		
		[OperationContractAttribute()]
		string Get_Rollover_At(string I_DealNo, string I_ProductCode, string I_Mode);
		
		/// <summary>
		/// This takes five strings and returns a string. The hedge-pair check near the end takes
		/// only two currencies and returns a bool.
		/// </summary>
		[OperationContractAttribute()]
		string ValidatePairOnlineOffline(string sDepoCcy, string sAltCcy, string sProductCode, string sEntity_Id, string sProduct_Id);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.SystemState[] ValidateSystemState(string sCurrencyPair, string sAppMode, string Entity_Id, string sPricerMode, string sDepoCCY, string sAltCCY, string Product_ID);

		[OperationContractAttribute()]
		bool CheckAssetOrder(string Pair);

		/// <summary>
		/// This operation and DB_Get_Sorted_Publish_Tenor share their first five parameters,
		/// including the bool blnUseTier. Several other switches, such as strUseDCDPublishRatesSet
		/// and strVolQuery_CheckDailyPublishing, are typed as strings.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Publish_Details[] DB_Get_Publish_Details_For_SelectedPair(string strPair, string strTier, string strEntityId, bool blnUseTier, string strUseDCDPublishRatesSet, string strSpread, string strVolQuery_CheckDailyPublishing, string sAbsoluteSpreadPercBasedAmount, string strProductID);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Publish_Fav_Maturity[] DB_Publish_Fav_Maturity();

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Sorted_Tenor[] DB_Get_Sorted_Publish_Tenor(string strPair, string strTier, string strEntityId, bool blnUseTier, string strUseDCDPublishRatesSet, string strFavoriteCode, string strVolQuery_CheckDailyPublishing, string strProductID);

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PublishedAtLatest[] DB_Get_Latest_PublishAt();

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Strike_Common[] DB_Get_StrikePoints_From_CommonData();
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Entity_Pair_Settlement_Details[] DB_Get_Entity_Pair_Settlement_Details_For_Selected_Pair(string I_EntityID, string I_ProductCode, string I_Mode, string I_Pair);

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.HolidaySettings[] Get_Holiday_Check_Details(string sDataMode, string sProductId, string I_EntityID);
		
		/// <summary>
		/// The parameters are those of DB_Get_SpecialSpread minus bCaptureSpreadsByValidDateRange,
		/// TradeDate and I_Location, with the rest in the same order. A call moved from one
		/// operation to the other has to drop those three arguments.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Vol_Spread[] DB_Get_VolSpread(string I_EntityID, string I_NotionalBand, string I_MaturityBand, string I_YieldBand, string I_DeltaBand, string I_CustomerGroup, string I_CustomerType, string I_CustomerName, string I_DealerName, string I_BookName, bool bCaptureSpreadsByProduct, string I_ProductCode, string I_DepoCcy, string I_AltCcy, string I_DealerGroup, string I_CustomerIdType, string I_CustomerRelPckCode, string I_CustomerStaffIndicator);
		
		[OperationContractAttribute()]
		string DB_Get_Template_ID(string I_ProductCode);		
		
		[OperationContractAttribute()]
		string DB_Get_Location(string I_BookName);		
		
		/// <summary>
		/// The maturity is passed as an int day count, one of the few numeric inputs in this
		/// contract.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.EdgeRatio_Upp_Low_Threshold_Amt[] DB_Get_EdgeRatio_Upp_Low_Threshold_Amt(string sCcyPair, int iMaturityDays);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StaleNess_Check[] Staleness_Check_For_FX_Spot(string sCurrencyPair);
		
		/// <summary>
		/// The bootstrap variant takes the same three strings and adds a schedule-time string at
		/// the end.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StaleNess_Check[] Staleness_Check_For_YC_Rates(string sCurrency, string sSoftTenor, string sHardTenor);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.StaleNess_Check[] Staleness_Check_For_YC_Rates_For_Bootstrap(string sCurrency, string sSoftTenor, string sHardTenor, string BootstrapBasedUSDIRCalculationScheduleTime);
		
		[OperationContractAttribute()]
		double DB_Get_Pair_SpotSpread(string I_ActualPair, string I_ProductCode, string I_Mode);

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Holiday_Info[] CheckHoliday(string I_Date, string I_Currencies);

		[OperationContractAttribute()]
		string Web_Check_Strike_Price_Tolerance_V2(string Pair, string Pips, string EntityID, string ProductID);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PriceProviderList_Response[] DB_GetPriceProviderList(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.PriceProviderList_Request reqPP);		
			
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.DI_RFQDetails[] DB_GET_DIRFQDETAILS(string RFQID, string Mode);		
		
		/// <summary>
		/// These two operations identify the pair by a single string. DB_Get_Pair_Decimal_Rate and
		/// DB_Get_Pair_Pointshift above take two asset strings instead.
		/// </summary>
		[OperationContractAttribute()]
		double DB_Get_Actual_Pair_Decimal_Rate(string I_ActualPair, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		double DB_Get_Actual_Pair_Pointshift(string I_ActualPair, string I_ProductCode, string I_Mode);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ProductInfo_Response GetProductInfoDetails(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ProductInfo_Request reqProdInfo);	

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.AddWorkingDays_Response AddWorkingDays_ValueDate(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.AddWorkingDays_Request oReq);		

		/// <summary>
		/// These three rollover operations use types from the separate DCI_Rollover_DataContract
		/// namespace. Changing those contracts affects this service's wire format too.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.DCI_Rollover_DataContract.Response_DCI_GetRolloverInfo[] GetRolloverInfo(PelroRio.DataContracts.DCI_Rollover_DataContract.Request_DCI_GetRolloverInfo Req);		

		[OperationContractAttribute()]
		PelroRio.DataContracts.DCI_Rollover_DataContract.Response_DCI_FindDealRootDetails[] GET_DB_FindDealRootDetails(PelroRio.DataContracts.DCI_Rollover_DataContract.Request_DCI_FindDealRootDetails Req);		

		/// <summary>
		/// Unlike the other rollover operations, this one returns a single response object rather
		/// than an array.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.DCI_Rollover_DataContract.Response_DCI_Verify_RolloverDeal Verify_RolloverDeal(PelroRio.DataContracts.DCI_Rollover_DataContract.Request_DCI_Verify_RolloverDeal Req);

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.BarrierTypes_Response[] GetBarrierTypesList(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.BarrierTypes_Request oReq);
		
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ProductTypes_Response[] GetProductTypes(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ProductTypes_Request ProductTypes_Response);

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ShowContainerID_Response GetContainerIDData(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.ShowContainerID_Request oRequest);

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.TradableValueDaysList_Response[] GetTradableValueDaysList(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.TradableValueDaysList_Request oReq);

		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.AssetPairDetails_Response[] Get_AssetPairDetails(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.AssetPairDetails_Request oReq);

		[OperationContractAttribute()]
		bool ValidateHegdePairOnlineOffline(string DepoCcy,string AltCcy);

		/// <summary>
		/// This is the only staleness check that takes a request object and returns one response
		/// object. The other staleness checks take strings and return arrays.
		/// </summary>
		[OperationContractAttribute()]
		PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Staleness_BoardRate_Response Staleness_Check_For_BoardRate(PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Staleness_BoardRate_Request oReq);	

		
	}
}

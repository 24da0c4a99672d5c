/*
 * Declares the WCF service contract for deal entry: reference lookups for assets, currency pairs,
 * customers, books, rates and holidays, plus deal reads, deal locks, limit checks, and the calls
 * that save, deactivate, cancel or copy a deal and build its interface string. Every member
 * carries [OperationContract], so each is exposed as its own request/reply operation named after
 * the method. Most lookups return arrays of data contracts, and a few return a bare bool, double
 * or long. Many calls take a ConfigsDataContract beside their own parameter object, but where it
 * sits in the argument list varies.
 */
using System;
using PelroRio.Services.DealsFreeFormat.DataContract;
using System.ServiceModel;

namespace PelroRio.Services.DealsFreeFormat.ServiceContract
{
    /// <summary>
    /// WCF requires operation names to be unique within a contract, so adding an overload of an
    /// existing method needs a distinct OperationContract Name or the service fails to open.
    /// </summary>
    [ServiceContract]
    public interface IDealsFreeFormat
    {
        [OperationContract]
        DataContract_DealsFreeFormat[] GetAssetDefInfo();

        /// <summary>
        /// Returns the same contract type as GetCrossCurrencyPairs, so one handler can consume
        /// either result.
        /// </summary>
        [OperationContract]
        CrossDefDataContract[] GetCrossDefInfo();


        [OperationContract]
        CrossDefDataContract[] GetCrossCurrencyPairs();

        /// <summary>
        /// The event type is a free string; the contract fixes no allowed values.
        /// </summary>
        [OperationContract]
        OptionCutDataContract[] GetOptionCutLoc(string strEventType);

        [OperationContract]
        CancellationReasonsDataContract[] GetCancellationReasons();

        /// <summary>
        /// Returns the same contract type as GetCancellationReasons.
        /// </summary>
        [OperationContract]
        CancellationReasonsDataContract[] GetPenaltyApplicable();

        /// <summary>
        /// Gets the RM Name and ID based on the required type.
        /// </summary>
        [OperationContract]
        FillRMDataContract[] GetRM(ConfigsDataContract oConfigsDataContract);

        [OperationContract]
        RateSetNameDataContract[] GetRateSetName_FromEntity(string strEntityName);

        /// <summary>
        /// GetRM, GetDealingRM and GetRMID all return FillRMDataContract, but GetRMID looks up by a
        /// name string and takes no ConfigsDataContract.
        /// </summary>
        [OperationContract]
        FillRMDataContract[] GetDealingRM(ConfigsDataContract oConfigsDataContract);

        [OperationContract]
        FillBookDataContract[] GetBooks(ConfigsDataContract oConfigsDataContract);

        [OperationContract]
        PriceProviderDataContract[] GetPriceProvider();

        /// <summary>
        /// GetCustomers, GetSpecialCustomers, GetProxyCustomers and GetCustomersFromPAN share the
        /// same two arguments and result type, so switching between them changes only the operation
        /// invoked.
        /// </summary>
        [OperationContract]
        CustomerDataContract[] GetCustomers(ConfigsDataContract oConfigsDataContract, ParametersForCustomerDataContract oParametersForCustomerDataContract);

        [OperationContract]
        CustomerDataContract[] GetSpecialCustomers(ConfigsDataContract oConfigsDataContract, ParametersForCustomerDataContract oParametersForCustomerDataContract);

        [OperationContract]
        CustomerDataContract[] GetProxyCustomers(ConfigsDataContract oConfigsDataContract, ParametersForCustomerDataContract oParametersForCustomerDataContract);

        [OperationContract]
        FXBidAskRateDataContract[] GetFXBidAskRate(ParameterForFXBidAskRateDataContract oParameterForFXBidAskRateDataContract);

        [OperationContract]
        LTVForCcyPairDataContract[] GetLTVForCcyPair(long lngCcyID, long lngEntityID);

        /// <summary>
        /// The entity is identified by a long and the deposit currency by a string, with config
        /// passed first.
        /// </summary>
        [OperationContract]
        EntityCurrencyBasisDataContract[] GetEntityCurrencyBasis(ConfigsDataContract oConfigsDataContract, long lngEntityID, string strDepositCcy);

        /// <summary>
        /// Releases by deal number alone, while DB_Insert_LockStatus_Details records the user ID
        /// and IP address as well; each reports its outcome only as a bool.
        /// </summary>
        [OperationContract]
        bool DBReleaseDealLock(long lngDealNo);

        [OperationContract]
        GoodOrderDataContract[] IsItGoodOrder(ConfigsDataContract oConfigsDataContract, ParameterForGoodOrderDataContract oParameterForGoodOrderDataContract);

        [OperationContract]
        MetalCurrencyPairDetailsDataContract[] GetMetalCurrencyPairDetails(string strMetalCurrencyGroupName, long lngEntityID);

        [OperationContract]
        TransactionSummaryMessagesDataContract[] GetTransactionSummaryErrorMessages(ConfigsDataContract oConfigsDataContract);

        [OperationContract]
        IsDealExistsDataContract[] IsDealExists(ConfigsDataContract oConfigsDataContract, long lngDealNo);

        /// <summary>
        /// Returns the same type as IsDealExists but takes no ConfigsDataContract.
        /// </summary>
        [OperationContract]
        IsDealExistsDataContract[] Is_Splitted_Parent_Consol_Deal(long lngDealNo);

        [OperationContract]
        bool DB_Insert_LockStatus_Details(long lngDealNo, string strUserID, string IPAddress);

        [OperationContract]
        DealDataContract[] DB_Read_DealData(ConfigsDataContract oConfigsDataContract, ParameterForDealDataContract oParameterForDealDataContract);

        /// <summary>
        /// Database, table and column names are plain strings; the contract itself places no
        /// constraint on them.
        /// </summary>
        [OperationContract]
        bool DB_IsColumnExits(string strDBName, string strTableName, string strFieldName);

        [OperationContract]
        GetCounterPartyDataContract[] GetCounterParties();

        [OperationContract]
        GetCounterPartyDataContract[] GetRMBookCounterParty(string strBookName);

        [OperationContract]
        FillRMDataContract[] GetRMID(string strRMName);

        [OperationContract]
        TaxRateDataContract[] GetTaxRate(ConfigsDataContract oConfigsDataContract, string strCustomerID);

        [OperationContract]
        ProductDetailsDataContract[] GetProductDetails();

        /// <summary>
        /// Unlike most operations here, takes its own parameter object before the
        /// ConfigsDataContract.
        /// </summary>
        [OperationContract]
        SCSCodeForRMDataContract[] GetSCSCodeForRM(ParameterForSCSCodeForRMDataContract oParameterForSCSCodeForRMDataContract, ConfigsDataContract oConfigsDataContract);

        /// <summary>
        /// The holiday date is a string rather than a DateTime, so the contract fixes no date
        /// format and caller and service must agree on one.
        /// </summary>
        [OperationContract]
        PairHolidayVolatilityDataContract[] GetPairHolidayVolatilityInfo(string strCcyPair, string strHolidayDate);


        /// <summary>
        /// This method will load currency pair price holiday details 
        /// </summary>
        [OperationContract]
        HolidayCcyPairDataContract[] GetHolidayCcyPairs();


        /// <summary>
        /// Returns the same type as GetHolidayCcyPairs, but takes a parameter contract where that
        /// one takes none.
        /// </summary>
        [OperationContract]
        HolidayCcyPairDataContract[] CheckHolidayCalendar(ParameterForHolidayCcyPairDataContract oParameterForHolidayCcyPairDataContract);

        /// <summary>
        /// Returns a bare double, so the reply has no status field beside the value.
        /// </summary>
        [OperationContract]
        double Interpolation(ParameterForInterpolationDataContract oParameterForInterpolationDataContract, ConfigsDataContract oConfigDataContract);

        /// <summary>
        /// This method will deactivate Deal 
        /// </summary>
        [OperationContract]
        bool DB_DeActivate_Deal_From_Screen(ParameterForDealDeactivateDataContract oParameterForDealDeactivateDataContract, ConfigsDataContract oConfigDataContract);

        /// <summary>
        /// The customer id is an Int64 here, while Get_Customer_Txn_Summary takes its customer id
        /// as a string, so callers convert depending on the operation.
        /// </summary>
        [OperationContract]
        AccountHolderDataContract[] DB_Get_Account_Holders_Details(Int64 CAH_Customer_Id);


        [OperationContract]
        OldDealDetailsDataContract[] DB_Get_Old_Deal_Details(long optionid, ConfigsDataContract oConfigDataContract);

        /// <summary>
        ///     Check customer Subsription for Metal Currency pair
        /// </summary>
        [OperationContract]
        CustomerProductSubscriptionDataContract[] ValidateCustomerProductSubscriptionForMetalDeals(ParameterCustomerProductSubscriptionDataContract oParameterCustomerProductSubscriptionDataContract);

        /// <summary>
        /// Gets the Spot or FWD rate based on the Asset Pair.
        /// </summary>
        [OperationContract]
        double DB_Get_FXRate(string Asset1, string Asset2, bool ManualEntryOnOff = false);

        /// <summary>
        /// Gets the SPOT rate based on the Asset Pair
        /// </summary>
        [OperationContract]
        double DB_Get_SPOT_Rate(string Asset1, string Asset2);


        /// <summary>
        /// The tax type is a string and the entity an Int64.
        /// </summary>
        [OperationContract]
        MultiLegTaxRateDetailsDataContract[] Get_Multileg_Tax_Rate_Details(string strTaxType, Int64 lngEntityID);

        [OperationContract]
        FillBookDataContract[] Get_BookID_Name(string strCompare, string strMode);

        [OperationContract]
        CustomerDataContract[] Get_Customer_Group_By_Customer_Name(string strCustomerName);

        [OperationContract]
        CustomerTxnDataContract[] Get_Customer_Txn_Summary(string strCustomerId);

        [OperationContract]
        GetBidAskRateDataContract[] GetBidAskRate(ParameterForBidAskRateDataContract oParameterForBidAskRateDataContract);

        /// <summary>
        /// Takes the same parameter contract and returns the same type as GetBidAskRate.
        /// </summary>
        [OperationContract]
        GetBidAskRateDataContract[] GetMidRate(ParameterForBidAskRateDataContract oParameterForBidAskRateDataContract);

        [OperationContract]
        ValidateSalesInfoDataContract[] ValidateSalesInfo(ParameterForValidateSalesInfoDataContract oParameterForValidateSalesInfoDataContract);

        /// <summary>
        /// Returns a single long, unlike the array results of most lookups in this contract.
        /// </summary>
        [OperationContract]
        long GetLatestDealNumber(ConfigsDataContract oConfigsdataContract);

        /// <summary>
        /// The price provider id is passed as a string.
        /// </summary>
        [OperationContract]
        PriceProvidersCounterpartyIdDataContract[] GetPriceProviders_Counterparty_Id(string PPID);

        /// <summary>
        /// This method will insert or update the deal from the user using the deal entry screens
        /// </summary>
        [OperationContract]
        bool DB_Insert_Update_Deal_From_Screen(SaveDealDataDataContract oSaveDealDataDataContract, ConfigsDataContract oConfigDataContract, ParameterForDealDataContract oParameterForDealDataContract, CustomerTransactionDataContract oCustomerTransactionDataContract);

        /// <summary>
        /// This method will Check and Update the trading limit for the aggregated value exceeding the deal amount
        /// </summary>
        [OperationContract]
        CheckUpdateTradingLimitDataContract[] SP_Check_Update_Tradding_Limit(ParameterForCheckUpdateTradingLimitDataContract oParameterForCheckUpdateTradingLimitDataContract);

        /// <summary>
        /// This method will Check and release the trading limit for the aggregated value exceeding the deal amount
        /// </summary>
        [OperationContract]
        CheckUpdateTradingLimitDataContract[] SP_Limit_Release(ParameterForCheckUpdateTradingLimitDataContract oParameterForCheckUpdateTradingLimitDataContract);

        /// <summary>
        /// This method will Check and update CIP limits
        /// </summary>
        [OperationContract]
        CheckUpdateTradingLimitDataContract[] SP_Check_And_Update_IM_MM_CM(ParameterForCheckUpdateTradingLimitDataContract oParameterForCheckUpdateTradingLimitDataContract);

        /// <summary>
        /// This method will Check and Update CP limit and BW limit
        /// </summary>
        [OperationContract]
        CheckUpdateTradingLimitDataContract[] SP_Check_Update_CNPT_Bankwide(ParameterForCheckUpdateTradingLimitDataContract oParameterForCheckUpdateTradingLimitDataContract);

        /// <summary>
        /// This method will Check and Update settlement limits
        /// </summary>
        [OperationContract]
        CheckUpdateTradingLimitDataContract[] SP_Check_Update_Settlement_Limit(ParameterForCheckUpdateTradingLimitDataContract oParameterForCheckUpdateTradingLimitDataContract);

        /// <summary>
        /// This method will update the status of DLC reject
        /// </summary>
        [OperationContract]
        bool DB_Update_DLC_Reject_Deal(ParameterForDLCRejectDealDataContract oParameterForDLCRejectDealDataContract);

        /// <summary>
        /// This method will peform transaction summary action
        /// </summary>
        [OperationContract]
        bool DB_Perform_Transaction_Summary_Action(ParameterForCustomerTransactionDataContract oParameterForCustomerTransactionDataContract, CustomerTransactionDataContract oCustomerTransactionDataContract, ConfigsDataContract oConfigsDataContract);

        /// <summary>
        /// Takes every argument type of DB_Insert_Update_Deal_From_Screen plus CIP info, metal pair
        /// details, configuration for the interface string and multi-leg option tickets, and
        /// returns an OutputCreateCopyDataContract array instead of a bool.
        /// </summary>
        [OperationContract]
        OutputCreateCopyDataContract[] DB_Cancel_CreateCopy_Insert_Update(SaveDealDataDataContract oSaveDealDataDataContract, ConfigsDataContract oConfigsDataContract, ParameterForDealDataContract oParameterForDealDataContract, CIPInfoDataContract oCIPInfoDataContract, MetalCurrencyPairDetailsDataContract[] oMetalCurrencyPairDetailsDataContract, CustomerTransactionDataContract oCustomerTransactionDataContract
            , ConfigsForMurexDataContract oConfigsForMurexDataContract, MultiLegOptionTicketDataContract[] oMultiLegOptionTicketDataContract);

        [OperationContract]
        CustomerDataContract[] GetCustomersFromPAN(ConfigsDataContract oConfigsDataContract, ParametersForCustomerDataContract oParametersForCustomerDataContract);

        /// <summary>
        /// The final argument is ref, so WCF carries the string in the request and returns the
        /// service's value in the reply; C# requires the caller's variable to be assigned before
        /// the call, while the parameter object travels one way only.
        /// </summary>
        [OperationContract]
        bool Generate_Murex_InterfaceString(SaveDealDataDataContract oSaveDealDataDataContract, ConfigsDataContract oConfigsDataContract, ConfigsForMurexDataContract oConfigsForMurexDataContract, ParameterForMurexStringDataContract oParameterForMurexStringDataContract, ref string strMurexString);

    }
}

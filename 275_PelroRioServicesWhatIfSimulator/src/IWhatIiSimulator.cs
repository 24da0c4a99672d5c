/*
 * Declares the WCF service contract for the what-if simulator. Each method marked
 * OperationContract is exposed to remote clients, so every parameter and return type must be
 * serializable by WCF. Most calls are keyed by a customer ID, often with an entity ID, and most
 * reads return arrays of data-contract objects. Reads of customer, facility, collateral, exposure,
 * holding and price data sit alongside operations that save or delete simulated deals, pledges,
 * collateral and price changes. Clients bind to these names and signatures, so renaming an
 * operation or changing its parameters or return type breaks existing callers.
 */
using System.ServiceModel;

namespace PelroRio.Services.WhatIfSimulator
{
    /// <summary>
    /// No Name or Namespace is set, so WCF takes the contract name from the interface and uses its
    /// default namespace.
    /// </summary>
    [ServiceContract]
    public interface IWhatIiSimulator
    {
        #region DB_Get_CustomerDetails
        /// <summary>
        /// Operations here keep the default settings, so each one is request-reply: a caller waits
        /// for the result even when the result is only a bool.
        /// </summary>
        [OperationContract]
        DC_CustomerDetails[] DB_Get_CustomerDetails(string strCustomerID);
        #endregion

        #region DB_Get_PortfolioFromNoteMasterID
        /// <summary>
        /// WCF operation names must be unique within a contract, so a new overload of any method
        /// here would need its own distinct OperationContract Name.
        /// </summary>
        [OperationContract]
        string DB_Get_PortfolioFromNoteMasterID(string NoteMasterID, string CustomerID);
        #endregion

        #region Get_Exposure_Data_PreDealCheck
        [OperationContract]
        DC_ExposureData[] Get_Exposure_Data_PreDealCheck(string CustomerID, string NoteMasterId, string Entity_ID);
        #endregion Get_Exposure_Data_PreDealCheck

        #region DB_Get_Facility
        [OperationContract]
        DC_Facility[] DB_Get_Facility(string CustomerID, string Mode);
        #endregion DB_Get_Facility

        #region DB_Get_FD_Data
        [OperationContract]
        DC_FDData[] DB_Get_FD_Data(string CustomerID, string user,string Entity_ID);
        #endregion

        #region DB_GetPortfolioStatus
        /// <summary>
        /// Both arguments are plain strings, so the portfolio is identified by its name text rather
        /// than by a numeric key.
        /// </summary>
        [OperationContract]
        string DB_GetPortfolioStatus(string CustomerID, string Portfolioname);
        #endregion

        #region DB_Get_CollateralData
        [OperationContract]
        DC_CollateralData[] DB_GetCollateralData(string CustomerID, string user, string Entity_ID);
        #endregion DB_Get_CollateralData

        #region DB_GetFDExposureData
        [OperationContract]
        DC_ExposureData[] DB_GetFDExposureData(string CustomerID, string Entity_ID);
        #endregion DB_GetFDExposureData

        #region DB_Get_AccClosingBalance
        [OperationContract]
        DC_AccClosingBal[] DB_Get_AccClosingBalance(string CustomerID, string Portfolio, string user, string Entity_ID);
        #endregion DB_Get_AccClosingBalance

        #region Get_Acc_Closing_BalanceandccyForReport
        [OperationContract]
        DC_AccClosingBal[] Get_Acc_Closing_BalanceandccyForReport(string CustomerID, string Portfolio, string user, string Entity_Id);
        #endregion Get_Acc_Closing_BalanceandccyForReport

        #region DB_Get_OutstandingDeals
        [OperationContract]
        DC_OutstandingDeals[] DB_Get_OutstandingDeals(string CustomerID, string Entity_ID);
        #endregion DB_Get_OutstandingDeals

        #region DB_Get_ThirdPartyPledgeTransaction
        [OperationContract]
        DC_ThirdPartyTransactions[] DB_Get_ThirdPartyPledgeTransaction(string CustomerID, string Portfolio, string Entity_ID);
        #endregion DB_Get_ThirdPartyPledgeTransaction

        #region DB_GetSimulationDeals
        [OperationContract]
        DC_SimulationDeals[] DB_GetSimulationDeals(string CustomerID, string Portfolio,string User, string Entity_ID);
        #endregion DB_GetSimulationDeals

        #region DB_Get_SCLCounter
        /// <summary>
        /// The exposure amount crosses the wire as a string rather than a number, and the
        /// implementation forwards it without parsing it.
        /// </summary>
        [OperationContract]
        int DB_Get_SCLCounter(string Customer_ID, string ExpoAmt);
        #endregion DB_Get_SCLCounter

        #region DB_Get_SCL
        /// <summary>
        /// Same inputs as DB_Get_SCLCounter, but the result is a float rather than an int.
        /// </summary>
        [OperationContract]
        float DB_Get_SCL(string Customer_ID, string ExpoAmt);
        #endregion DB_Get_SCL

        #region DB_Get_MarginCallType
        [OperationContract]
        string DB_Get_MarginCallType(string DataType);
        #endregion DB_Get_MarginCallType

        #region DB_Get_Limit
        [OperationContract]
        double DB_Get_Limit(string CustomerID, string FacDesc);
        #endregion DB_Get_Limit

        #region DB_Get_Remark
        [OperationContract]
        string DB_Get_Remark(string CustomerID, string FacDesc);
        #endregion DB_Get_Remark

        #region DB_Delete_DraftNoteDeals
        /// <summary>
        /// A thrown error reaches the caller as an exception from the implementation, not as a
        /// false result, so callers must handle both outcomes.
        /// </summary>
        [OperationContract]
        bool DB_Delete_DraftNoteDeals(string NoteMasterId);
        #endregion DB_Delete_DraftNoteDeals

        #region Get_Simulation
        [OperationContract]
        DC_SimulationDeals[] Get_Simulation(string strCustomerID, string strUserID, string strPortfolio, string Entity_ID);
        #endregion Get_Simulation

        #region DB_Delete_Simulated_Deals
        /// <summary>
        /// Takes an array of DCDelete items plus the acting user; DB_Delete further down takes the
        /// same item type without a user.
        /// </summary>
        [OperationContract]
        bool DB_Delete_Simulated_Deals(DCDelete[] I_ListOfNoteId, string user);
        #endregion DB_Delete_Simulated_Deals

        #region GetNextSimulation_Id
        /// <summary>
        /// Returns a long, so the ID may go beyond the range of a 32-bit int.
        /// </summary>
        [OperationContract]
        long GetNextSimulation_Id(string Entity_ID);
        #endregion GetNextSimulation_Id

        #region Get_PledgedHolding
        [OperationContract]
        double Get_PledgedHolding(string I_CustID, string I_FacDesc, string Entity_ID);
        #endregion

        #region Save_ThirdPartyPledge
        /// <summary>
        /// Accepts an array of collateral deals in one call, while Save_FDAndOtherCollateral and
        /// Save_Exposure_Collateral_Stock each take a single DC_CollateralDeals.
        /// </summary>
        [OperationContract]
        bool Save_ThirdPartyPledge(DC_CollateralDeals[] structTpp, string Entity_ID);
        #endregion Save_ThirdPartyPledge

        #region Get_PledgeOutShares
        [OperationContract]
        double Get_PledgeOutShares(string CustomerID, string TransCode, string Portfolio, string shareCode, string Entity_ID);
        #endregion

        #region Get_MOF
        [OperationContract]
        double Get_MOF(string customerID, string ccy, string collateralCode);
        #endregion

        #region Get_PledgeInDeals
        [OperationContract]
        DC_CollateralDeals[] Get_PledgeInDeals(string customerID, string portfolio, string stockCode, string Entity_ID);
        #endregion

        #region Save_FDAndOtherCollateral
        [OperationContract]
        bool Save_FDAndOtherCollateral(DC_CollateralDeals structTpp, string Entity_ID, string PledgeOutTransCode);
        #endregion Save_FDAndOtherCollateral

        #region Get_FDAccNo
        [OperationContract]
        string Get_FDAccNo(double exchRate,string portfolio,string currency,string customerid);
        #endregion Get_FDAccNo

        #region Get_SettlementCcyPrice
        [OperationContract]
        double Get_SettlementCcyPrice(string Ccy1, string Ccy2, string Direction);
        #endregion

        #region Get_AccountNo
        [OperationContract]
        string Get_AccountNo(string I_CustID, string I_Ccy, string I_AccType, string I_Portfolio);
        #endregion

        #region Get_Collateral_Simulation_deals
        [OperationContract]
        DC_ExposureDeals[] Get_Collateral_Simulation_deals(string CustomerID, string Entity_ID);
        #endregion

        #region Get_Exchange
        /// <summary>
        /// Filtered by DealMode, whereas Get_Exchange_Name returns the same DC_ExchangeName type
        /// and takes no argument.
        /// </summary>
        [OperationContract]
        DC_ExchangeName[] Get_Exchange(string DealMode);
        #endregion Get_Exchange

        #region Get_ShareCode
        [OperationContract]
        DC_ShareCode[] Get_ShareCode(string strCcy, string strSettlementMode);
        #endregion Get_ShareCode
        #region Get_UnitPrice
        [OperationContract]
        double Get_UnitPrice(string strShareCode);
        #endregion Get_UnitPrice

        #region Get_AccountType
        [OperationContract]
        DC_AccounType[] Get_AccountType(string I_CustID, string I_strPortfolio);
        #endregion Get_AccountType

        #region Save_Exposure_Collateral_Stock
        [OperationContract]
        bool Save_Exposure_Collateral_Stock(string Entity_ID, DC_CollateralDeals dc_collDeals, string direction);
        #endregion Save_Exposure_Collateral_Stock


        #region GetOddLotSize
        [OperationContract]
        int GetOddLotSize(string stockCode);
        #endregion

        #region GetAvailableHoldingQuantity
        [OperationContract]
        int GetAvailableHoldingQuantity(string customerID,string stockCode);
        #endregion

        #region GetAvailableHoldingQuantitySimulation
        /// <summary>
        /// Extends GetAvailableHoldingQuantity with transaction type, portfolio and user; all five
        /// are strings, so callers must keep them in the declared order.
        /// </summary>
        [OperationContract]
        int GetAvailableHoldingQuantitySimulation(string customerID, string stockCode,string transactionType, string portfolio, string UserID);
        #endregion

        #region Get_SettlementCcy
        [OperationContract]
        DC_settlementCcy[] Get_SettlementCcy(string CustID, string AccType, string portfolio);
        #endregion

        #region Save_Cash_Collateral
        [OperationContract]
        bool Save_Cash_Collateral(DC_ExposureDeals strCollCash, string entity);
        #endregion

        #region Get_CollID
        [OperationContract]
        DC_CollID[] Get_CollID(string customerID, string coltype, string portfolio,string user);
        #endregion Get_CollID

        #region Get_FDExposure_Data
        /// <summary>
        /// Parameter order is customer, entity, user, which differs from DB_Get_FD_Data's customer,
        /// user, entity.
        /// </summary>
        [OperationContract]
        DC_ExposureData[] Get_FDExposure_Data(string CustomerID,string Entity_ID, string User);
        #endregion Get_FDExposure_Data

        #region Get_Stock_Data
        /// <summary>
        /// Takes no arguments, so the caller cannot narrow the stock list through this operation.
        /// </summary>
        [OperationContract]
        DC_ShareCode[] Get_Stock_Data();
        #endregion Get_Stock_Data

        #region Get_Exchange_Name
        [OperationContract]
        DC_ExchangeName[] Get_Exchange_Name();
        #endregion Get_Exchange_Name

        #region DB_GetAll_PriceChange_Data
        [OperationContract]
        DC_SimulationPrice[] DB_GetAll_PriceChange_Data(string userID);
        #endregion DB_GetAll_PriceChange_Data

        #region SavePriceChange
        /// <summary>
        /// This is the only save operation in the contract that carries no entity argument.
        /// </summary>
        [OperationContract]
        bool SavePriceChange(DC_SimulationPrice[] structTpp);
        #endregion SavePriceChange

        #region DeactivateRecord
        /// <summary>
        /// UpdatedAt and EditedRows are plain strings, so their format is fixed by the
        /// implementation rather than by the contract.
        /// </summary>
        [OperationContract]
        bool DeactivateRecords(string UpdatedAt, string UserName, string EditedRows);
        #endregion DeactivateRecord

        #region ActivateRecord
        [OperationContract]
        bool ActivateRecords(string UpdatedAt, string UserName, string EditedRows);
        #endregion ActivateRecord

        #region DB_Delete
        /// <summary>
        /// Returns a bool for the whole array, so a caller cannot tell from the result which
        /// individual item was affected.
        /// </summary>
        [OperationContract]
        bool DB_Delete(DCDelete[] price_details);
        #endregion
    }
}

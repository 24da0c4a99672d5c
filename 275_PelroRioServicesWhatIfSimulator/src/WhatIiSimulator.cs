/*
 * Implements the simulator's service contract by handing each request to the data-layer class
 * DB_WhatIiSimulator. Nearly every call forwards its arguments unchanged and in the declared
 * order. For operations that return collections, the data-layer result is turned into a typed list
 * with ToList<T>() and then into an array, because the contract exposes arrays of data-contract
 * types. Scalar, string and bool results go back exactly as the data layer produced them. Any link
 * between operations lies in what the data layer reads and writes, not in this class.
 */
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.Com;
using System;
using System.Data;

namespace PelroRio.Services.WhatIfSimulator
{
    /// <summary>
    /// Every operation follows one pattern: make a fresh data-layer object, return its result
    /// unchanged, and wrap any exception in PelroRioServiceException so callers get a service fault
    /// instead of a raw error. No state is kept between calls.
    /// </summary>
    public class WhatIiSimulator : IWhatIiSimulator
    {
        #region DB_Get_CustomerDetails
        /// <summary>
        /// The parameter is named CustomerID here but strCustomerID in the contract; WCF takes
        /// message part names from the interface, so this name does not affect callers.
        /// </summary>
        public DC_CustomerDetails[] DB_Get_CustomerDetails(string CustomerID)
        {
            // The object is built before the try block, so an exception from its constructor would
            // reach the caller unwrapped; every method in this class uses the same layout.
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtFacility = new DataTable("CustomerDetails");
                // Conversion to a list and then an array happens inside the try block, so a
                // failure while mapping results to DC_CustomerDetails is wrapped just like a
                // data-layer error.
                return objCalculator.DB_Get_CustomerDetails(CustomerID).ToList<DC_CustomerDetails>().ToArray();
            }
            catch (Exception ex)
            {
                // Catching Exception covers both the data call and the conversion, so callers
                // receive a PelroRioServiceException built from the caught error rather than the
                // original exception type.
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                // Setting the local to null only drops this method's reference after the return
                // value is already fixed; nothing is disposed or closed here.
                objCalculator = null;
            }
        }
        #endregion

        #region DB_Get_PortfolioFromNoteMasterID
        public string DB_Get_PortfolioFromNoteMasterID(string NoteMasterID, string CustomerID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // The argument order is NoteMasterID then CustomerID, the reverse of most
                // operations here, which lead with the customer ID.
                return objCalculator.DB_Get_PortfolioFromNoteMasterID(NoteMasterID,CustomerID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion
        #region GetOddLotSize
        /// <summary>
        /// Returns an int lot size for a stock code; besides Get_UnitPrice, it is the only
        /// operation here keyed by a stock code alone.
        /// </summary>
        public int GetOddLotSize(string stockCode)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.GetOddLotSize(stockCode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion
        #region DB_GetHoldingQuantity
        /// <summary>
        /// The region label differs from the method name; the data layer receives only the customer
        /// and stock code, with no entity, portfolio or user.
        /// </summary>
        public int GetAvailableHoldingQuantity(string customerID,string stockCode)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.GetAvailableHoldingQuantity(customerID,stockCode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion

        #region DB_GetHoldingQuantity
        /// <summary>
        /// Transaction type, portfolio and user follow the customer and stock code; all five are
        /// strings, so swapping any two would still compile, and the order must match the
        /// data-layer signature.
        /// </summary>
        public int GetAvailableHoldingQuantitySimulation(string customerID, string stockCode,string transactionType, string portfolio, string UserID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.GetAvailableHoldingQuantitySimulation(customerID, stockCode, transactionType, portfolio, UserID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion

        #region Get_Exposure_Data_PreDealCheck
        public DC_ExposureData[] Get_Exposure_Data_PreDealCheck(string CustomerID, string NoteMasterId, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtFacility = new DataTable("CustomerDetails");
                // The three string arguments are passed in contract order; the compiler would not
                // catch a swap between CustomerID, NoteMasterId and Entity_ID.
                return objCalculator.Get_Exposure_Data_PreDealCheck(CustomerID, NoteMasterId, Entity_ID).ToList<DC_ExposureData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion

        #region DB_Get_Facility
        /// <summary>
        /// Mode is passed through untouched; nothing here checks its value, so the data layer
        /// decides which values it accepts.
        /// </summary>
        public DC_Facility[] DB_Get_Facility(string CustomerID, string Mode)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtFacility = new DataTable("Facility");
                return objCalculator.DB_Get_Facility(CustomerID, Mode).ToList<DC_Facility>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion

        #region DB_Get_FD_Data
        /// <summary>
        /// The parameter order is customer, user, entity; compare Get_FDExposure_Data, which takes
        /// customer, entity, user.
        /// </summary>
        public DC_FDData[] DB_Get_FD_Data(string CustomerID, string user, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtFacility = new DataTable("FDDetails");
                return objCalculator.DB_Get_FD_Data(CustomerID, user, Entity_ID).ToList<DC_FDData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion

        #region DB_Get_PortfolioStatus
        public string DB_GetPortfolioStatus(string CustomerID, string Portfolioname)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // The contract name DB_GetPortfolioStatus maps to the data-layer method
                // DB_Get_PortfolioStatus, so renaming either side requires updating this call.
                return objCalculator.DB_Get_PortfolioStatus(CustomerID, Portfolioname);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion

        #region DB_Get_CollateralData
        public DC_CollateralData[] DB_GetCollateralData(string CustomerID, string User, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtFacility = new DataTable("CollateralData");
                // The contract's DB_GetCollateralData forwards to the data layer's
                // DB_Get_CollateralData, passing customer, user and entity.
                return objCalculator.DB_Get_CollateralData(CustomerID, User, Entity_ID).ToList<DC_CollateralData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Get_CollateralData

        #region Get_AccountType
        /// <summary>
        /// Account types are read by customer and portfolio only, with no entity argument, unlike
        /// the neighbouring collateral and exposure reads.
        /// </summary>
        public DC_AccounType[] Get_AccountType(string I_CustID, string I_strPortfolio)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtFacility = new DataTable("AccountType");
                return objCalculator.Get_AccountType(I_CustID, I_strPortfolio).ToList<DC_AccounType>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_AccountType

        #region DB_GetFDExposureData
        public DC_ExposureData[] DB_GetFDExposureData(string CustomerID, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtFacility = new DataTable("CollateralData");
                // Forwards to DB_Get_FDExposureData with customer and entity only;
                // Get_FDExposure_Data further down is a separate operation that also takes a user.
                return objCalculator.DB_Get_FDExposureData(CustomerID, Entity_ID).ToList<DC_ExposureData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_GetFDExposureData

        #region DB_Get_AccClosingBalance
        public DC_AccClosingBal[] DB_Get_AccClosingBalance(string CustomerID, string Portfolio, string user, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtFacility = new DataTable("DtAccCloasingBal");
                // Closing balances are requested by customer, portfolio, user and entity, in that
                // order.
                return objCalculator.DB_Get_AccClosingBalance(CustomerID, Portfolio,user, Entity_ID).ToList<DC_AccClosingBal>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Get_AccClosingBalance

        #region DB_Get_OutstandingDeals
        /// <summary>
        /// Outstanding deals are read by customer and entity only, with no portfolio or user passed
        /// on.
        /// </summary>
        public DC_OutstandingDeals[] DB_Get_OutstandingDeals(string CustomerID, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable("dtOutstandingDeals");
                return objCalculator.DB_Get_OutstandingDeals(CustomerID, Entity_ID).ToList<DC_OutstandingDeals>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Get_OutstandingDeals

        #region DB_Get_ThirdPartyPledgeTransaction
        /// <summary>
        /// Third-party pledge transactions add a portfolio argument between the customer and the
        /// entity.
        /// </summary>
        public DC_ThirdPartyTransactions[] DB_Get_ThirdPartyPledgeTransaction(string CustomerID, string Portfolio, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable("dtOutstandingDeals");
                return objCalculator.DB_Get_ThirdPartyPledgeTransaction(CustomerID, Portfolio, Entity_ID).ToList<DC_ThirdPartyTransactions>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Get_ThirdPartyPledgeTransaction

        #region DB_GetSimulationDeals
        /// <summary>
        /// Reads by customer, portfolio, user, entity; Get_Simulation returns the same
        /// DC_SimulationDeals type but takes the user before the portfolio.
        /// </summary>
        public DC_SimulationDeals[] DB_GetSimulationDeals(string CustomerID, string Portfolio, string User, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtSimulationDeals = new DataTable("dtSimulationDeals");
                return objCalculator.DB_GetSimulationDeals(CustomerID, Portfolio, User, Entity_ID).ToList<DC_SimulationDeals>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_GetSimulationDeals

        #region DB_Get_SCLCounter
        /// <summary>
        /// ExpoAmt arrives as a string and is forwarded as is; any parsing into a number happens in
        /// the data layer, and the result comes back as an int.
        /// </summary>
        public int DB_Get_SCLCounter(string Customer_ID, string ExpoAmt)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.DB_Get_SCLCounter(Customer_ID, ExpoAmt);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Get_SCLCounter

        #region DB_Get_SCL
        /// <summary>
        /// The result is a float, which holds about seven significant digits; for example,
        /// 123456789 stored as a float reads back as 123456792.
        /// </summary>
        public float DB_Get_SCL(string Customer_ID, string ExpoAmt)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.DB_Get_SCL(Customer_ID, ExpoAmt);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Get_SCL

        #region DB_Get_MarginCallType
        /// <summary>
        /// Looks up a margin call type from a single DataType string and returns the text
        /// unchanged.
        /// </summary>
        public string DB_Get_MarginCallType(string DataType)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.DB_Get_MarginCallType(DataType);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Get_MarginCallType

        #region DB_Get_Limit
        /// <summary>
        /// The limit comes back as a double for a customer and a FacDesc string.
        /// </summary>
        public double DB_Get_Limit(string CustomerID, string FacDesc)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.DB_Get_Limit(CustomerID, FacDesc);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Get_Limit

        #region DB_Get_Remark
        /// <summary>
        /// Takes the same customer and FacDesc pair as DB_Get_Limit but returns remark text instead
        /// of a number.
        /// </summary>
        public string DB_Get_Remark(string CustomerID, string FacDesc)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.DB_Get_Remark(CustomerID, FacDesc);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Get_Remark

        #region DB_Delete_DraftNoteDeals
        /// <summary>
        /// An exception from the delete is wrapped and thrown, so this method never turns a failure
        /// into a false return itself.
        /// </summary>
        public bool DB_Delete_DraftNoteDeals(string NoteMasterId)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.DB_Delete_DraftNoteDeals(NoteMasterId);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Delete_DraftNoteDeals

        #region Get_Simulation
        public DC_SimulationDeals[] Get_Simulation(string strCustomerID, string strUserID, string strPortfolio, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable("dtDraftDealssim");
                // Arguments arrive as customer, user, portfolio, entity and are forwarded in that
                // same order.
                return objCalculator.Get_Simulation(strCustomerID, strUserID, strPortfolio, Entity_ID).ToList<DC_SimulationDeals>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_Simulation

        #region DB_Delete_Simulated_Deals
        public bool DB_Delete_Simulated_Deals(DCDelete[] I_ListOfNoteId, string user)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // Nothing here checks the array, so a null or empty I_ListOfNoteId goes straight
                // to the data layer.
                return objCalculator.DB_Delete_Simulated_Deals(I_ListOfNoteId, user);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DB_Delete_Simulated_Deals

        #region GetNextSimulation_Id
        /// <summary>
        /// Nothing is cached here, so each call asks the data layer again for the entity's next ID.
        /// </summary>
        public long GetNextSimulation_Id(string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.GetNextSimulation_Id(Entity_ID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion GetNextSimulation_Id

        #region Get_Exchange
        public DC_ExchangeName[] Get_Exchange(string DealMode)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable();
                // DealMode is the only filter; Get_Exchange_Name further down returns the same
                // type with no argument.
                return objCalculator.Get_Exchange(DealMode).ToList<DC_ExchangeName>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_Exchange
        #region Get_ShareCode
        public DC_ShareCode[] Get_ShareCode(string strCcy, string strSettlementMode)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable();
                // Share codes are filtered by currency and settlement mode, passed as strings in
                // that order.
                return objCalculator.Get_ShareCode(strCcy, strSettlementMode).ToList<DC_ShareCode>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_ShareCode

        #region Get_UnitPrice
        /// <summary>
        /// Returns the unit price for one share code as a double, with no currency argument.
        /// </summary>
        public double Get_UnitPrice(string strShareCode)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.Get_UnitPrice(strShareCode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_UnitPrice
        #region Get_PledgedHolding
        public double Get_PledgedHolding(string I_CustID,string I_FacDesc, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // The pledged holding is read by customer, FacDesc and entity and returned as a
                // double.
                return objCalculator.Get_PledgedHolding(I_CustID, I_FacDesc, Entity_ID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion

        #region Save_ThirdPartyPledge
        public bool Save_ThirdPartyPledge(DC_CollateralDeals[] structTpp, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // Saves the whole array in one data-layer call; a null array is passed on
                // unchecked.
                return objCalculator.Save_ThirdPartyPledge(structTpp, Entity_ID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Save_ThirdPartyPledge

        #region Get_PledgeOutShares
        public double Get_PledgeOutShares(string CustomerID, string TransCode, string Portfolio, string shareCode, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // Five strings are forwarded in order: customer, transaction code, portfolio,
                // share code, entity; a swap between any two would still compile.
                return objCalculator.Get_PledgeOutShares(CustomerID, TransCode, Portfolio, shareCode, Entity_ID);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion
        #region Get_MOF
        public double Get_MOF(string customerID, string ccy, string collateralCode)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // Takes customer, currency and collateral code, with no entity argument.
                return objCalculator.Get_MOF(customerID,ccy, collateralCode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion
        #region Get_PledgeInDeals
        public DC_CollateralDeals[] Get_PledgeInDeals(string customerID, string portfolio, string stockCode, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtSimulationDeals = new DataTable("dt");
                // Returns the same DC_CollateralDeals type that Save_ThirdPartyPledge and
                // Save_FDAndOtherCollateral accept.
                return objCalculator.Get_PledgeInDeals(customerID, portfolio, stockCode, Entity_ID).ToList<DC_CollateralDeals>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion

        #region Save_FDAndOtherCollateral
        public bool Save_FDAndOtherCollateral(DC_CollateralDeals structTpp, string Entity_ID, string PledgeOutTransCode)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // Saves a single DC_CollateralDeals item, not an array, and also passes the
                // pledge-out transaction code through.
                return objCalculator.Save_FDAndOtherCollateral(structTpp, Entity_ID, PledgeOutTransCode);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Save_FDAndOtherCollateral

        #region Get_FDAccNo
        public string Get_FDAccNo( double exchRate , string portfolio, string currency, string customerid)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                return objCalculator.Get_FDAccNo(portfolio, currency, customerid);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_FDAccNo

        #region Get_Collateral_Simulation_deals
        public DC_ExposureDeals[] Get_Collateral_Simulation_deals(string CustomerID, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtSimulationDeals = new DataTable("dt");
                // Returns DC_ExposureDeals items for a customer and entity; Save_Cash_Collateral
                // accepts a single item of this same type.
                return objCalculator.Get_Collateral_Simulation_deals(CustomerID, Entity_ID).ToList<DC_ExposureDeals>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion
        #region Get_SettlementCcyPrice
        public double Get_SettlementCcyPrice(string Ccy1, string Ccy2, string Direction)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // Direction is passed along with the two currencies; nothing here checks its
                // value, so the data layer decides what it accepts.
                return objCalculator.Get_SettlementCcyPrice(Ccy1, Ccy2, Direction);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion
        #region Get_SettlementCcy
        public DC_settlementCcy[] Get_SettlementCcy(string CustID,string AccType,string portfolio)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable("dt");
                // Settlement currencies are read by customer, account type and portfolio, with no
                // entity argument.
                return objCalculator.Get_SettlementCcy(CustID,AccType,portfolio).ToList<DC_settlementCcy>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_SettlementCcy
        #region Get_AccountNo
        public string Get_AccountNo(string I_CustID, string I_Ccy, string I_AccType, string I_Portfolio)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // The account number is resolved from customer, currency, account type and
                // portfolio and returned as a string.
                return objCalculator.Get_AccountNo(I_CustID, I_Ccy, I_AccType, I_Portfolio);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion
        #region Save_Exposure_Collateral_Stock
        public bool Save_Exposure_Collateral_Stock(string Entity_ID, DC_CollateralDeals dc_collDeals, string direction)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // Entity_ID comes first here, whereas the other save operations take the deal data
                // first; the data-layer call keeps this order.
                return objCalculator.Save_Exposure_Collateral_Stock(Entity_ID,  dc_collDeals, direction);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Save_Exposure_Collateral_Stock

        #region Save_Cash_Collateral
        public bool Save_Cash_Collateral(DC_ExposureDeals strCollCash, string entity)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // Saves one DC_ExposureDeals item together with the entity string.
                return objCalculator.Save_Cash_Collateral(strCollCash,entity);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion  Save_Cash_Collateral

        #region Get_CollID
        public DC_CollID[] Get_CollID(string customerID, string coltype, string portfolio, string user)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable("dt");
                // Collateral IDs are read by customer, collateral type, portfolio and user.
                return objCalculator.Get_CollID(customerID, coltype, portfolio, user).ToList<DC_CollID>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_CollID

        #region Get_FDExposure_Data
        public DC_ExposureData[] Get_FDExposure_Data(string CustomerID,string Entity_ID, string User)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable("dt");
                // Customer, entity and user are forwarded in that order, which differs from
                // DB_Get_FD_Data.
                return objCalculator.Get_FDExposure_Data(CustomerID, Entity_ID, User).ToList<DC_ExposureData>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_FDExposure_Data

        #region Get_Acc_Closing_BalanceandccyForReport
        public DC_AccClosingBal[] Get_Acc_Closing_BalanceandccyForReport(string CustomerID, string Portfolio, string user, string Entity_ID)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dtFacility = new DataTable("DtAccCloasingBal");
                // Takes the same four arguments as DB_Get_AccClosingBalance but calls a separate
                // data-layer method.
                return objCalculator.Get_Acc_Closing_BalanceandccyForReport(CustomerID, Portfolio, user, Entity_ID).ToList<DC_AccClosingBal>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_Acc_Closing_BalanceandccyForReport

        #region Get_Stock_Data
        public DC_ShareCode[] Get_Stock_Data()
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable("DtAccCloasingBal");
                // Takes no arguments and returns the data layer's stock data as DC_ShareCode
                // items.
                return objCalculator.Get_Stock_Data().ToList<DC_ShareCode>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_Stock_Data

        #region Get_Exchange_Name
        public DC_ExchangeName[] Get_Exchange_Name()
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable("Dtexchange");
                // Unfiltered counterpart of Get_Exchange, returning the same DC_ExchangeName type.
                return objCalculator.Get_Exchange_Name().ToList<DC_ExchangeName>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion Get_Exchange_Name

        #region DB_GetAll_PriceChange_Data
        public DC_SimulationPrice[] DB_GetAll_PriceChange_Data(string userID)
        {
            DB_WhatIiSimulator obj_Manage_WhatiisExChangeRates = new DB_WhatIiSimulator();
            try
            {
                DataTable dt = new DataTable("DtSimulationPrice");
                // Price-change rows are read by user ID alone.
                return obj_Manage_WhatiisExChangeRates.DB_GetAll_PriceChange_Data(userID).ToList<DC_SimulationPrice>().ToArray();
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                obj_Manage_WhatiisExChangeRates = null;
            }
        }
        #endregion DB_GetAll_PriceChange_Data

        #region SavePriceChange
        public bool SavePriceChange(DC_SimulationPrice[] structTpp)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // This is the only save here with no entity argument; the whole array goes to the
                // data layer in one call.
                return objCalculator.SavePriceChange(structTpp);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion

        #region DeactivateRecord
        public bool DeactivateRecords(string UpdatedAt, string UserName, string EditedRows)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // All three arguments are strings; any list of rows packed into EditedRows is
                // parsed by the data layer, not here.
                return objCalculator.DeactivateRecords(UpdatedAt, UserName, EditedRows);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion DeactivateRecord

        #region ActivateRecord
        public bool ActivateRecords(string UpdatedAt, string UserName, string EditedRows)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {
                // Mirrors DeactivateRecords, with the same three arguments in the same order.
                return objCalculator.ActivateRecords(UpdatedAt, UserName, EditedRows);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion ActivateRecord

        #region DB_Delete
        public bool DB_Delete(DCDelete[] price_details)
        {
            DB_WhatIiSimulator objCalculator = new DB_WhatIiSimulator();
            try
            {

                // Uses the same DCDelete item type as DB_Delete_Simulated_Deals but passes no
                // user.
                return objCalculator.DB_Delete(price_details);
            }
            catch (Exception ex)
            {
                throw new PelroRioServiceException(ex);
            }
            finally
            {
                objCalculator = null;
            }
        }
        #endregion
    }
}

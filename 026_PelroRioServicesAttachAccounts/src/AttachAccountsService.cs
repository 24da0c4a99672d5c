/*
 * Exposes the attach-accounts operations by forwarding each call to one of two data providers
 * built when the object is created: a general one for deals, locks, standing instructions, lookups
 * and saves, and a metal one for currency-pair checks. Most public methods have the same shape.
 * They write a begin-debug marker, return the provider's result unchanged or copied into an array,
 * log the full exception text on failure and rethrow it wrapped in PelroRioServiceException, then
 * write an end marker in a finally block. The logger and both providers are instance fields shared
 * by all methods, so construction must succeed before any call. The last three methods skip the
 * debug markers and have no finally block.
 */
using Microsoft.VisualBasic;
using System;
using PelroRio.Services.AttachAccounts.DataContract;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.Services.AttachAccounts.DBProvider;
using PelroRio.SVCLib.Core.DB;
using PelroRio.SVCLib.Core.Util;
using PelroRio.NDLib.Core.Com;
using PelroRio.SVCLib.Core.Com;
namespace PelroRio.Services.AttachAccounts
{
	/// <summary>
	/// WCF service facade over the attach-accounts data layer. Each operation forwards to one of
	/// two DB providers, logs failures with the full exception text and rethrows them wrapped in
	/// PelroRioServiceException, so callers never see the raw exception type.
	/// </summary>
	public class AttachAccountsService : IAttachAccountsService
	{
		/// <summary>
		/// General provider used by every operation except the four metal ones; it receives the
		/// shared logger when it is created.
		/// </summary>
		private DB_AttachAccounts oDB;
		/// <summary>
		/// Metal provider, used only by GetMetalCurrencyPairDetails, IsMetalDeal, IsMetalPair and
		/// IsMetalCurrency.
		/// </summary>
		private DB_MetalFunctions oDBMetal;
		/// <summary>
		/// Shared logger, created before either provider because both take it in their
		/// constructors, so service and provider messages go to the same log.
		/// </summary>
		private Logger oLogger;
		/// <summary>
		/// Setup runs in the constructor, so every method can use the three fields without checking
		/// them for null.
		/// </summary>
		public AttachAccountsService()
		{
			AttachAccounts_Main();
		}

		/// <summary>
		/// Order matters here: the logger must exist before the providers are built, since each
		/// provider constructor receives it.
		/// </summary>
		private void AttachAccounts_Main()
		{
			try
			{
				// CommonLogger returns the logger passed in when it is already set, so this line
				// only builds a new one while the field is still null.
				oLogger = CommonLogger.InitializeClassObject(oLogger);
				// The null checks keep existing providers instead of replacing them if this setup
				// runs again on the same object.
				if (oDB == null)
					oDB = new DB_AttachAccounts(oLogger);
				if (oDBMetal == null)
					oDBMetal = new DB_MetalFunctions(oLogger);
			}
			catch (Exception ex)
			{
				// A failure in setup reaches the caller as a PelroRioServiceException thrown from
				// the constructor, so no partly built service is handed out.
				throw new PelroRioServiceException(ex);
			}
		}

		#region Attached Accounts Searcg

		#region "CheckATTACCLockByUser"
		/// <summary>
		/// Checking Lock By User For ATT ACC
		/// </summary>

		public Database_Transaction_Response CheckATTACCLockByUser(string LoginId)
		{
			// The begin marker is written inside the try, so the finally block writes the matching
			// end marker whether the provider returns or throws.
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The lock check takes only the login id; CheckDealLock below takes a deal number
				// as well.
				return oDB.DB_CheckATTACCLockByUser(LoginId);
			}
			catch (Exception ex)
			{
				// ex.ToString() writes the exception type, message, stack trace and any inner
				// exceptions, giving the log more detail than the message alone.
				oLogger.LogErrorMessage("Error in function 'CheckATTACCLockByUser' " + ex.ToString());
				// Callers only ever see PelroRioServiceException from this method, with the
				// original exception passed to its constructor.
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				// Runs after the return value is computed or after the rethrow, so each begin
				// marker in the log is paired with an end marker.
				oLogger.WriteMethodEndDebugSymbol();
			}
		}

		#endregion

		#region "GetLocalBusinessDay"
		/// <summary>
		/// Gets the previous local business day for the given date.
		/// </summary>
		/// <param name="DateToCheck">the date for which the previous business day is to be calculated.</param>
		/// <param name="bankLocalCurrency">the business country's currency.</param>
		/// <returns>string(Date)</returns>
		public string GetPreviousLocalBusinessDay(string DateToCheck, string bankLocalCurrency)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Both the date and the result travel as strings; any parsing of DateToCheck and
				// any formatting of the result happen in the provider.
				return oDB.DB_GetPreviousLocalBusinessDay(DateToCheck, bankLocalCurrency);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetPreviousLocalBusinessDay' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region Update Doc History
		#region "GetDocHistoryDetails"

		/// <summary>
		/// Get Details For Doc History
		/// </summary>

		public string GetDocHistoryDetails(string LoginId)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The result is a single string for the given login id, returned exactly as the
				// provider builds it.
				return oDB.DB_GetDocHistoryDetails(LoginId);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetDocHistoryDetails' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion
		#endregion

		#region "GetDealDetails"
		/// <summary>
		/// Get Deal Details
		/// </summary>

		public DC_AttachAccounts_DealDetails[] GetDealDetails(string DealNo, DC_AttachAccounts_Config configs)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The provider result is converted to a list of DC_AttachAccounts_DealDetails and
				// then to an array, the type this method declares; configs is passed through
				// untouched.
				return oDB.DB_GetDealDetails(DealNo, configs).ToList<DC_AttachAccounts_DealDetails>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetDealDetails' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "LockDeals Redmine 56239"
		/// <summary>
		/// Lock Deals
		/// </summary>

		public Database_Transaction_Response LockDeals(string DealNo, string LoginID, string MachineIP)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The deal number, login id and machine IP go to the provider, which takes the
				// lock and reports the outcome in the transaction response; UnlockDeals takes only
				// the deal number and user.
				return oDB.DB_LockDeals(DealNo, LoginID, MachineIP);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'CheckATTACCLockByUser' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "GetMetalCurrencyPairDetails Redmine 56239"
		/// <summary>
		/// Get Metal Currency Pair Details
		/// </summary>

		public DC_AttachAccounts_Metals_CurrencyPair_Details[] GetMetalCurrencyPairDetails(string DealNo, string MetalDetailsGroupName)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Uses the metal provider; the array returned here has the same type that
				// IsMetalDeal, IsMetalPair and IsMetalCurrency take as their second argument, so
				// it is fetched first and then passed to those checks.
				return oDBMetal.DB_GetMetalCurrencyPairDetails(DealNo, MetalDetailsGroupName);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetDealDetails' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Check_Deal_Access"
		/// <summary>
		/// To check if deal access has to be restricted
		/// </summary>
		/// <param name="DealEntityId">Entity Id of the Deal</param>

		public string[] Check_Deal_Access(string DealNo, string LoginId, string DealEntityId)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The access decision comes back as a string array from the provider and is
				// returned without any check of its length or contents.
				return oDB.DB_Check_Deal_Access(DealNo, LoginId, DealEntityId);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Check_Deal_Access' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "CheckDealLock"
		/// <summary>
		/// Check whether the deal has been locked by the user
		/// </summary>

		public Database_Transaction_Response CheckDealLock(string DealNo, string LoginId)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Checks the lock for one deal and one user, where CheckATTACCLockByUser checks by
				// login id alone.
				return oDB.DB_CheckDealLock(DealNo, LoginId);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetDealDetails' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "IsMetalDeal  Redmine 56239"
		/// <summary>
		/// Check whether the deal is a metal deal
		/// </summary>

		public bool IsMetalDeal(string DepositCurrency, DC_AttachAccounts_Metals_CurrencyPair_Details[] CurrencyPairDetails)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The decision is made by the metal provider against the details array the caller
				// supplies; this method does no lookup of its own.
				return oDBMetal.DB_IsMetalDeal(DepositCurrency, CurrencyPairDetails);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'IsMetalDeal' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "IsMetalPair  Redmine 56239"
		/// <summary>
		/// Check whether the currency pair is a metal pair
		/// </summary>

		public bool IsMetalPair(string CurrencyPair, DC_AttachAccounts_Metals_CurrencyPair_Details[] CurrencyPairDetails)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Same pattern as IsMetalDeal, but tests a currency pair string instead of a
				// deposit currency.
				return oDBMetal.DB_IsMetalPair(CurrencyPair, CurrencyPairDetails);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'IsMetalPair' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "IsMetalCurrency  Redmine 56239"
		/// <summary>
		/// Check whether the currency is a metal currency
		/// </summary>

		public bool IsMetalCurrency(string Currency, DC_AttachAccounts_Metals_CurrencyPair_Details[] CurrencyPairDetails)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Same pattern again for a single currency; the caller's details array is passed
				// through unchanged.
				return oDBMetal.DB_IsMetalCurrency(Currency, CurrencyPairDetails);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'IsMetalCurrency' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "GetDealsAccountsDetails"
		/// <summary>
		/// Get Deals Accounts Details
		/// </summary>

		public DC_AttachAccounts_DealsAccounts[] GetDealsAccountsDetails(string DealNo)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The provider result is converted to a list of DC_AttachAccounts_DealsAccounts
				// and then copied into an array for the return type.
				return oDB.DB_GetDealsAccountsDetails(DealNo).ToList<DC_AttachAccounts_DealsAccounts>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetDealDetails' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "GetCurrency"
		/// <summary>
		/// Filling up the currency DropDown
		/// </summary>
		///  <redmine>46280</redmine>
		public string[] GetCurrency()
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Takes no arguments; the list of currency codes comes entirely from the provider.
				return oDB.DB_GetCurrency();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetCurrency' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "GetBarrier_type"
		/// <summary>
		/// Fetches the Description for the given Barrier Type
		/// </summary>
		/// <param name="shortBarrierType">the barrier type whose description is to be fetched</param>
		/// <returns>descriptive form of the given barrier type</returns>
		///  <redmine>46280</redmine>
		public string GetBarrier_type(string shortBarrierType)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The short barrier type is passed as given and the provider returns its
				// descriptive form as a string.
				return oDB.DB_GetBarrier_type(shortBarrierType);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetBarrier_type' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Get_Entity_Swift_Code"
		public string[] Get_Entity_Swift_Code(string strCcyCode)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Looks up by currency code and returns the provider's string array unchanged.
				return oDB.DB_Get_Entity_Swift_Code(strCcyCode);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Get_Entity_Swift_Code' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Check_Deal_For_Hogan_Export"
		public string Check_Deal_For_Hogan_Export(string strDealNo)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Returns the provider's string result for the deal number; its meaning is left to
				// the caller.
				return oDB.DB_Check_Deal_For_Hogan_Export(strDealNo);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Check_Deal_For_Hogan_Export' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Get_Main_Dealer_Book_Info"
		
		public string Get_Main_Dealer_Book_Info(string MainDealer)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The main dealer value is passed straight through and the book information comes
				// back as one string.
				return oDB.DB_Get_Main_Dealer_Book_Info(MainDealer);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Get_Main_Dealer_Book_Info' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Read_Country_Code ; Redmine 101060"
		/// <summary>
		/// Get Country Code From Database
		/// </summary>
		public string[] Read_Country_Code()
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Takes no arguments and returns the country codes as the provider's string array.
				return oDB.DB_Read_Country_Code();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Read_Country_Code' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Read_Document_Type ; Redmine 101060"
		public DC_AttachAccounts_DocumentType[] Read_Document_Type(string I_lngEntityId)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The entity id is passed as a string here, and the provider rows are converted to
				// DC_AttachAccounts_DocumentType objects and then to an array.
				return oDB.DB_Read_Document_Type(I_lngEntityId).ToList<DC_AttachAccounts_DocumentType>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Read_Document_Type' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Check_Collateral_For_ODPCI_Link ; Redmine 101060"
		/// <summary>
		/// Entity and customer ids are Int64 here, while most other methods in this class take
		/// entity and customer ids as strings, so callers must convert before calling.
		/// </summary>
		public DC_AttachAccounts_Check_Collateral[] Check_Collateral_For_ODPCI_Link(string strDealNo, string strCollateralType, Int64 lngEntityId, Int64 lngCustomerID)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// All four arguments go through in order, and the result is copied into a
				// DC_AttachAccounts_Check_Collateral array.
				return oDB.DB_Check_Collateral_For_ODPCI_Link(strDealNo, strCollateralType, lngEntityId, lngCustomerID).ToList<DC_AttachAccounts_Check_Collateral>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Check_Collateral_For_ODPCI_Link' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Get_Default_SI_List ; Redmine 101060"
		public DC_AttachAccounts_Default_SI_List[] Get_Default_SI_List(string i_lngCustomerID, string i_strProduct, string i_strDirection, string I_strCurrency, string i_strDefault, DC_AttachAccounts_Config configs)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Takes the same six arguments as Get_Default_SI but calls a different provider
				// method and returns list items instead of single default entries.
				return oDB.DB_Get_Default_SI_List(i_lngCustomerID, i_strProduct, i_strDirection, I_strCurrency, i_strDefault, configs).ToList<DC_AttachAccounts_Default_SI_List>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Get_Default_SI_List' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Get_Default_SI ; Redmine 101060"
		public DC_AttachAccounts_Default_SI[] Get_Default_SI(string i_lngCustomerID, string i_strProduct, string i_strDirection, string I_strCurrency, string i_strDefault, DC_AttachAccounts_Config configs)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Same arguments as Get_Default_SI_List, with the result converted to
				// DC_AttachAccounts_Default_SI objects and copied into an array.
				return oDB.DB_Get_Default_SI(i_lngCustomerID, i_strProduct, i_strDirection, I_strCurrency, i_strDefault, configs).ToList<DC_AttachAccounts_Default_SI>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Get_Default_SI' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "GetCustomerType"
		/// <summary>
		/// Get Customer Type From Database
		/// </summary>
		public string[] GetCustomerType(string strCustId)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The customer id is passed as a string and the provider's string array is
				// returned unchanged.
				return oDB.DB_GetCustomerType(strCustId);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetCustomerType' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Read_Common_Data ; Redmine 101060"
		public DC_AttachAccounts_Common_Data[] Read_Common_Data(string i_strDataType, string I_lngEntityId)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The data type selects which common data the provider reads for the given entity;
				// the rows are then converted and copied into an array.
				return oDB.DB_Read_Common_Data(i_strDataType, I_lngEntityId).ToList<DC_AttachAccounts_Common_Data>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Read_Document_Type' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Get_ODPCI_Audit_Trail_SQL ; Redmine 101060"
		public bool Get_ODPCI_Audit_Trail_SQL(string i_strOperation, string I_strDealNo, string I_User, string strMachineIP_ODAudit)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The provider's bool is returned as is; a failure is wrapped and thrown rather
				// than reported as false.
				return oDB.DB_Get_ODPCI_Audit_Trail_SQL(i_strOperation, I_strDealNo, I_User, strMachineIP_ODAudit);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Read_Document_Type' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "UnlockDeals Redmine 56239"
		/// <summary>
		/// Unlock Deals
		/// </summary>

		public Database_Transaction_Response UnlockDeals(string I_strDealNo, string I_User)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Releases a lock for the deal and user, the counterpart of LockDeals, without the
				// machine IP that LockDeals records.
				return oDB.DB_UnlockDeals(I_strDealNo, I_User);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'CheckATTACCLockByUser' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "GetAllBranch ; Redmine 101060"

		public DC_AttachAccounts_Branch[] GetAllBranch(string I_lngEntityId)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Branches for the given entity id are converted to DC_AttachAccounts_Branch
				// objects and copied into an array.
				return oDB.DB_GetAllBranch(I_lngEntityId).ToList<DC_AttachAccounts_Branch>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetAllBranch' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "GetPledgeCDLFIndicator ; Redmine 101060"
		public DC_AttachAccounts_PledgeCDLFIndicator[] GetPledgeCDLFIndicator(string DealNo)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Pledge and CDLF indicator rows for the deal are converted and copied into an
				// array in the same way as the other list lookups.
				return oDB.DB_GetPledgeCDLFIndicator(DealNo).ToList<DC_AttachAccounts_PledgeCDLFIndicator>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetAllBranch' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "GetWalkinCustomerDetails ; Redmine 101060"
		public DC_AttachAccounts_WalkinCustomerDetails[] GetWalkinCustomerDetails(string DealNo)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Walk-in customer details for the deal are converted and copied into an array in
				// the same way.
				return oDB.DB_GetWalkinCustomerDetails(DealNo).ToList<DC_AttachAccounts_WalkinCustomerDetails>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetAllBranch' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Get_Next_LinkNo"
		public string Get_Next_LinkNo(string strProductMode)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The product mode is passed straight through and the next link number comes back
				// as a string.
				return oDB.DB_Get_Next_LinkNo(strProductMode);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Get_Next_LinkNo' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Get_AC_Type_Info"
		public string Get_AC_Type_Info(SI_Config_Settings_Struct g_udt_SI_Conf, SI_Event_Const i_SI_Event_Const, SI_AC_Lookup_Const i_SI_ACL_Const, string i_strAC_Type, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Calls a provider member without the DB_ prefix; all seven arguments, including
				// the settings struct and both constants, go through in the same order.
				return oDB.Get_AC_Type_Info(g_udt_SI_Conf, i_SI_Event_Const, i_SI_ACL_Const, i_strAC_Type, g_EntityId, g_DealEntityIdForSI, g_EnableMultiEntity);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Get_AC_Type_Info' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion
		#region "Fill_AC_Lookup_Drop_Down ; Redmine 101060"
		public DC_SI_AC_Lookup_Struct[] Fill_AC_Lookup_Drop_Down(SI_Config_Settings_Struct g_udt_SI_Conf, SI_Event_Const i_SI_Event_Const, string I_strDebit_Ac_Type_Const, string I_strCredit_Original_Ac_Type_Const, string I_strCredit_Alternate_Ac_Type_Const, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The eight arguments are forwarded unchanged and the provider's lookup rows are
				// converted to DC_SI_AC_Lookup_Struct and copied into an array.
				return oDB.Fill_AC_Lookup_Drop_Down(g_udt_SI_Conf, i_SI_Event_Const, I_strDebit_Ac_Type_Const, I_strCredit_Original_Ac_Type_Const, I_strCredit_Alternate_Ac_Type_Const, g_EntityId, g_DealEntityIdForSI, g_EnableMultiEntity).ToList<DC_SI_AC_Lookup_Struct>().ToArray();
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Fill_AC_Lookup_Drop_Down' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Get_Their_AcCode ; Redmine 101060"
		public string Get_Their_AcCode(SI_Config_Settings_Struct g_udt_SI_Conf, string i_strOurAcCode, string i_strOurAcSubCode, int intSIEvent, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The settings struct, account code and subcode, event number and entity values
				// are forwarded in order, and the provider's string is returned.
				return oDB.Get_Their_AcCode(g_udt_SI_Conf, i_strOurAcCode, i_strOurAcSubCode, intSIEvent, g_EntityId, g_DealEntityIdForSI, g_EnableMultiEntity);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'Get_Their_AcCode' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "ValidateAccountNumber_DBS ; Redmine 101060"
		public string[] ValidateAccountNumber_DBS(string I_strACNo, string i_strACType, bool I_blnShowErrMsg)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The public method name and the provider member it calls differ; the account
				// number, account type and the flag are passed through unchanged.
				return oDB.ValidateAccountNumber_ALNOVIA(I_strACNo, i_strACType, I_blnShowErrMsg);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'ValidateAccountNumber_DBS' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Save_DealsAccounts ; Redmine 101060"
		public Database_Transaction_Response Save_DealsAccounts(SI_Config_Settings_Struct g_udt_SI_Conf, string lngDealNo, SI_Capture[] i_udt_SI_Save_Capture, SI_Capture[] i_udt_SI_Delete_Capture, SI_OD_Details i_udt_SI_OD_Details, bool blnUpdateODFlag, string strODFlag, long lngDealsMainDealerBookID, bool i_blnUpdateConfoReason, string i_strConfoReason, string strMatAltACPreallocated_YN, bool blnManualRolloverLink, long lngParentDealNo1, long lngParentDealNo2, string strSourceOfFund, string I_strCustomerType, string I_strDocID, string I_strDocType, string I_strCountry, string I_User, string I_AccBranchCode, string I_strPledgeIndicator, string I_strCDLFstring, string g_EnableMultiEntity, string s_strMachineIp)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// Forwards all twenty-five arguments in the same order, so any parameter added or
				// reordered here must be matched in the provider's signature; how saves, deletes
				// and flag updates are grouped is decided in the provider.
				return oDB.DB_Save_DealsAccounts(g_udt_SI_Conf, lngDealNo, i_udt_SI_Save_Capture, i_udt_SI_Delete_Capture, i_udt_SI_OD_Details, blnUpdateODFlag, strODFlag, lngDealsMainDealerBookID, i_blnUpdateConfoReason, i_strConfoReason, strMatAltACPreallocated_YN, blnManualRolloverLink, lngParentDealNo1, lngParentDealNo2, strSourceOfFund, I_strCustomerType, I_strDocID, I_strDocType, I_strCountry, I_User, I_AccBranchCode, I_strPledgeIndicator, I_strCDLFstring, g_EnableMultiEntity, s_strMachineIp);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'ValidateAccountNumber_DBS' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion

		#region "Save_DocHistoryDetails Redmine 56239"
		/// <summary>
		/// Save Doc History Details
		/// </summary>

		public Database_Transaction_Response Save_DocHistoryDetails(string I_strLoginID, string I_OutputDirPath)
		{
			try
			{
				oLogger.WriteMethodBeginDebugSymbol();
				// The login id and output directory path are passed through unchanged, and the
				// provider's transaction response is returned.
				return oDB.DB_Save_DocHistoryDetails(I_strLoginID, I_OutputDirPath);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'GetDealDetails' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
			finally
			{
				oLogger.WriteMethodEndDebugSymbol();
			}
		}
		#endregion
		#region "AlternateCcy "
		public string AlternateCcy(string IPair)
		{
			try
			{
				// No begin or end debug markers are written here, so only failures of this call
				// reach the log.
				return oDB.AlternateCcy(IPair);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'AlternateCcy' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
		}
		#endregion
		#region "DepositCcy "
		public string DepositCcy(string IPair)
		{
			try
			{
				// Same shape as AlternateCcy: a direct pass-through of the pair string with no
				// debug markers.
				return oDB.DepositCcy(IPair);
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'DepositCcy' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
		}
		#endregion

		#region "DB_GetDecimalRatePlacesYield"
		public CVPair[] DB_GetDecimalRatePlacesYield(string StrCurrency)
		{
			try
			{
				System.Data.DataTable dt = null;
				// The provider returns a DataTable that is read directly; if it is null, reading
				// Rows throws and the exception is wrapped like any other failure.
				dt = oDB.DB_GetDacimalRatePlacesYield(StrCurrency);
				if (dt.Rows.Count > 0)
				{
					// Each row is converted to a CVPair by the ToList extension and the list is
					// copied into an array.
					return dt.ToList<CVPair>().ToArray();
				}
				else
				{
					// An empty table gives null rather than an empty array, so callers must check
					// for null before using the result.
					return null;
				}
			}
			catch (Exception ex)
			{
				oLogger.LogErrorMessage("Error in function 'DB_GetDecimalRatePlacesYield' " + ex.ToString());
				throw new PelroRioServiceException(ex);
			}
		}

		#endregion
		#endregion

	}
}

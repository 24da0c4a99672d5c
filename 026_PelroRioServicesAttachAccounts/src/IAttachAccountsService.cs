/*
 * Declares a WCF service contract in which every member is a remote operation, so all parameters
 * and results must be serialisable. Operations read deal, customer, currency and reference data;
 * lock, check and unlock deals; resolve account type information; and save deal accounts and
 * document history. Most keys travel as strings, including several whose names carry an lng
 * prefix.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using Microsoft.VisualBasic;
using PelroRio.Services.AttachAccounts.DBProvider;

namespace PelroRio.Services.AttachAccounts
{
	/// <summary>
	/// Operation names must be unique within a WCF contract, so adding an overload needs its own
	/// Name on OperationContract.
	/// </summary>
	[ServiceContract]
	public interface IAttachAccountsService
	{
		#region TABLES_PROCEDURES_ACCESS
		/// <summary>
		/// This lock check takes only a login, while CheckDealLock takes both a deal number and a
		/// login.
		/// </summary>
		[OperationContract]
		SVCLib.Core.DB.Database_Transaction_Response CheckATTACCLockByUser(string LoginId);

		[OperationContract]
		string GetPreviousLocalBusinessDay(string DateToCheck, string bankLocalCurrency);

		[OperationContract]
		string GetDocHistoryDetails(string LoginId);
		
		[OperationContract]
		DataContract.DC_AttachAccounts_DealDetails[] GetDealDetails(string DealNo, DataContract.DC_AttachAccounts_Config configs);

		/// <summary>
		/// Locking also takes the caller's machine IP, while UnlockDeals takes only the deal number
		/// and user. Each lock-related call reports through Database_Transaction_Response rather
		/// than a bool.
		/// </summary>
		[OperationContract]
		SVCLib.Core.DB.Database_Transaction_Response LockDeals(string DealNo, string LoginID, string MachineIP);

		/// <summary>
		/// The result is the array type that IsMetalDeal, IsMetalPair and IsMetalCurrency take, so
		/// one fetch can feed all three checks.
		/// </summary>
		[OperationContract]
		DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[] GetMetalCurrencyPairDetails(string DealNo, string MetalCurrencyGroupName);

		[OperationContract]
		string[] Check_Deal_Access(string DealNo, string LoginId, string DealEntityId);

		[OperationContract]
		SVCLib.Core.DB.Database_Transaction_Response CheckDealLock(string DealNo, string LoginId);

		[OperationContract]
		bool IsMetalDeal(string DepositCurrency, DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[] CurrencyPairDetails);

		[OperationContract]
		bool IsMetalPair(string CurrencyPair, DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[] CurrencyPairDetails);

		[OperationContract]
		bool IsMetalCurrency(string Currency, DataContract.DC_AttachAccounts_Metals_CurrencyPair_Details[] CurrencyPairDetails);

		[OperationContract]
		DataContract.DC_AttachAccounts_DealsAccounts[] GetDealsAccountsDetails(string DealNo);

		[OperationContract]
		string[] GetCurrency();

		[OperationContract]
		string GetBarrier_type(string shortBarrierType);

		[OperationContract]
		string[] Get_Entity_Swift_Code(string strCcyCode);
	  
		[OperationContract]
		string Check_Deal_For_Hogan_Export(string strDealNo);

         [OperationContract]
        string Get_Main_Dealer_Book_Info(string MainDealer);
		[OperationContract]
		string[] Read_Country_Code();
		
		[OperationContract]		  
        DataContract.DC_AttachAccounts_DocumentType[] Read_Document_Type(string I_lngEntityId);

		/// <summary>
		/// The entity and customer ids are long here, unlike the string ids that most other
		/// operations take.
		/// </summary>
		[OperationContract]
		DataContract.DC_AttachAccounts_Check_Collateral[] Check_Collateral_For_ODPCI_Link(string strDealNo, string strCollateralType, long lngEntityId, long lngCustomerID);

		/// <summary>
		/// Get_Default_SI_List and Get_Default_SI take the same six parameters and differ only in
		/// their result type.
		/// </summary>
		[OperationContract]
		DataContract.DC_AttachAccounts_Default_SI_List[] Get_Default_SI_List(string i_lngCustomerID, string i_strProduct, string i_strDirection, string I_strCurrency, string i_strDefault, DataContract.DC_AttachAccounts_Config configs);

		[OperationContract]
		DataContract.DC_AttachAccounts_Default_SI[] Get_Default_SI(string i_lngCustomerID, string i_strProduct, string i_strDirection, string I_strCurrency, string i_strDefault, DataContract.DC_AttachAccounts_Config configs);

		[OperationContract]
		string[] GetCustomerType(string strCustId);

		[OperationContract]
		DataContract.DC_AttachAccounts_Common_Data[] Read_Common_Data(string i_strDataType, string I_lngEntityId);
		
		/// <summary>
		/// Reports its outcome as a bool, unlike the lock and save operations.
		/// </summary>
		[OperationContract]
		bool Get_ODPCI_Audit_Trail_SQL(string i_strOperation, string I_strDealNo, string I_User, string strMachineIP_ODAudit);


		[OperationContract]
		SVCLib.Core.DB.Database_Transaction_Response UnlockDeals(string I_strDealNo, string I_User);

		[OperationContract]
		DataContract.DC_AttachAccounts_Branch[] GetAllBranch(string I_lngEntityId);

		[OperationContract]
		DataContract.DC_AttachAccounts_PledgeCDLFIndicator[] GetPledgeCDLFIndicator(string DealNo);

		[OperationContract]
		DataContract.DC_AttachAccounts_WalkinCustomerDetails[] GetWalkinCustomerDetails(string DealNo);

		[OperationContract]
		string Get_Next_LinkNo(string strProductMode);

		#endregion

		#region SI_FIL
		/// <summary>
		/// Takes the same three entity arguments as Fill_AC_Lookup_Drop_Down and Get_Their_AcCode.
		/// The event and lookup field arrive as enum values from the DBProvider namespace.
		/// </summary>
		[OperationContract]
		string Get_AC_Type_Info(DataContract.SI_Config_Settings_Struct g_udt_SI_Conf, SI_Event_Const i_SI_Event_Const, SI_AC_Lookup_Const i_SI_ACL_Const,
									   string i_strAC_Type, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity);

		[OperationContract]
		DataContract.DC_SI_AC_Lookup_Struct[] Fill_AC_Lookup_Drop_Down(DataContract.SI_Config_Settings_Struct g_udt_SI_Conf, SI_Event_Const i_SI_Event_Const,
		                                                               string I_strDebit_Ac_Type_Const, string I_strCredit_Original_Ac_Type_Const,
		                                                               string I_strCredit_Alternate_Ac_Type_Const, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity);

		/// <summary>
		/// Takes the event as a plain int rather than as SI_Event_Const.
		/// </summary>
		[OperationContract]
		string Get_Their_AcCode(DataContract.SI_Config_Settings_Struct g_udt_SI_Conf, string i_strOurAcCode, string i_strOurAcSubCode, int intSIEvent, string g_EntityId, string g_DealEntityIdForSI, string g_EnableMultiEntity);

		/// <summary>
		/// Returns a string array rather than a bool, so callers read the outcome from its
		/// elements.
		/// </summary>
		[OperationContract]
		string[] ValidateAccountNumber_DBS(string I_strACNo, string i_strACType, bool I_blnShowErrMsg);

		/// <summary>
		/// Handles saves and deletes in one call. Rows to save and rows to delete arrive as
		/// separate SI_Capture arrays, alongside SI_OD_Details, flags, parent deal numbers, and
		/// document and customer fields.
		/// </summary>
		[OperationContract]
		SVCLib.Core.DB.Database_Transaction_Response Save_DealsAccounts(DataContract.SI_Config_Settings_Struct g_udt_SI_Conf, string lngDealNo, DataContract.SI_Capture[] i_udt_SI_Save_Capture,
						  DataContract.SI_Capture[] i_udt_SI_Delete_Capture, DataContract.SI_OD_Details i_udt_SI_OD_Details,
						  bool blnUpdateODFlag, string strODFlag, long lngDealsMainDealerBookID, bool i_blnUpdateConfoReason, string i_strConfoReason, string strMatAltACPreallocated_YN, bool blnManualRolloverLink,
						  long lngParentDealNo1, long lngParentDealNo2, string strSourceOfFund, string I_strCustomerType, string I_strDocID, string I_strDocType, string I_strCountry,
						  string I_User, string I_AccBranchCode, string I_strPledgeIndicator, string I_strCDLFstring, string g_EnableMultiEntity, string s_strMachineIp);

		#endregion

		#region DocHistory_FIL
		/// <summary>
		/// The output directory path is supplied by the caller, together with the login.
		/// </summary>
		[OperationContract]
		SVCLib.Core.DB.Database_Transaction_Response Save_DocHistoryDetails(string I_strLoginID, string I_OutputDirPath);
		#endregion

		#region PW_MOD
		/// <summary>
		/// AlternateCcy and DepositCcy each take one pair string and return a single string.
		/// </summary>
		[OperationContract]
		string AlternateCcy(string IPair);

		[OperationContract]
		string DepositCcy(string IPair);

		[OperationContract]
		DataContract.CVPair[] DB_GetDecimalRatePlacesYield(string StrCurrency);
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using PelroRio.DataContracts;
namespace PelroRio.Services.PelroRio_GetAll_Static_Data
{
    /// <summary>
    /// Contract for the read-only reference lookups. Every member marked OperationContract is part
    /// of the wire contract. By default WCF takes the operation and parameter names from the method
    /// and parameter names, so renaming either breaks existing clients. WCF also needs a unique
    /// name per operation, so an overload would need an explicit Name on its OperationContract. The
    /// C# default values on getRMfromLogin, IS_DCDMasterAgreementTobeSignedWithIssuer and
    /// ValidateAccreditedInvestorStatusDuringDealBooking do not travel in the service metadata.
    /// Callers going through a generated proxy must therefore pass those arguments explicitly. The
    /// defaults apply only to code that calls this interface directly. The entity id is typed long
    /// in some operations and string in others (for example GetCustomers versus
    /// Get_Config_Setting_By_Entity). A caller moving a value between them has to convert it, such
    /// as the long 42 sent as the string "42".
    /// </summary>
    [ServiceContract]
    public interface IPelroRio_GetAll_Static_Data
    {
        //  Function that reads the entity
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Entity_Data[] GetEntityDetails(string LoginID);

        //  Function that get all the books
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Dealer_Data[] GetBooks(long EntityID);

        //  Function that get all the customers
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Customer_Data[] GetCustomers(long I_EntityID, string I_strRM);

        //  Function that get all the dealers
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Dealer_Data[] GetDealers(string I_LoginID, long I_EntityID, string I_strMode);

        //  Function that gets the all rateset name from entity
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Entity_Data[] GetRateSetName_FromEntity(long EntityID);

        //  Gets all the option cut from the entity
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Book_Counterparty_Data[] Get_AdvanceOptionCut(long I_EntityID, string Map_Value);

        //  Gets the customer information for particular entity id
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Customer_Data[] GetCustomer_Info(long CustomerID, long I_EntityID);

        //  Gets the advance option cut book based on the RM Id
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Book_Counterparty_Data[] Get_BookbasedOptionCut(long I_RM_ID);

        //  Gets the books based on the RM id
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Dealer_Data[] GetBookForRelationshipManager(long I_RM_ID);

        //  To check if the PAN is of Individual of Government agency or Government Body.
        [OperationContract]
        Boolean Is_PAN_Individual(long I_PAN);

        //  To check whether the customer is single legal entity (i.e. shared customer)
        [OperationContract]
        string Is_This_Shared_Customer(long I_EntityID, long I_CustomerID);

        //  Gets the counterparty for the book
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Book_Counterparty_Data[] GetBookCounterparty(long I_BookID);

        //  Function to retrieve book group name for the given book id.
        [OperationContract]
        string Get_BookGroupName(string I_udeFindBookGroupFrom, long I_EntityID, long I_SearchKey);

        //  Gets the book type for the specic book
        [OperationContract]
        string GetBookType(long I_BookID);

        //  Fills the customer controlmap RM
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Customer_Data[] FillCustomerControlMapRM(long I_RMID, long I_EntityID, Boolean I_blnLoadAllMappedRMCustomer, string I_UserID);

        //  Get the user settings
        [OperationContract]
        String GetPersonalSettings(string ObjectName, string LoginName, string FieldCodeNo, string I_EntityID);

        //  Get all the dealers as well as the postion keeper
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Dealer_Data[] Get_SCSCode_For_RM(string ID_Name_Flag, long I_RM_ID, string I_RM_Name, long I_Entity_ID);

        //  Db Read :Function to read entity name from bookname
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Entity_Data[] DB_GetEntityName_FromBookName(long I_strBookID);

        //  Db Read:Read the Pelrorio Alert Messages
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.KYC_Alert_Details[] DB_Read_PelroRio_Alert_Messages();

        //  Get the Configuartion setting for the entity
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Entity_Data[] Get_Config_Setting_By_Entity(string I_SettingName, string I_EntityID);

        //  Db Read:Function to read rateset name from bookname 
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Entity_Data[] DB_GetRateSetName_FromBook(long I_strBookID);

        //  Db Read:function to read option cut mapped to book
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Book_Counterparty_Data[] DB_GetOptionCutMappedToBook(long I_BookID);

        //  Db Read: Check wheter the personal settings are defined
        [OperationContract]
        Boolean DB_IsPersonalSettingsDefined(string I_ObjectName, string I_LoginName);

        //  Function to read RM Login Fin04
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Dealer_Data[] getRMfromLogin(long I_EntityID, long I_HomeEntityID, string I_LoginID, string I_Mode, Boolean I_blnIsPorxy_Dealing = false);

        // function to read all the counterparties 
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Book_Counterparty_Data[] DB_GetCounterparties();

        // function that gets the  Master Agreement is to be signed with issuer R3.11
        [OperationContract]
        string IS_DCDMasterAgreementTobeSignedWithIssuer(long I_CustomerID, long I_EntityID, String I_ProductCode = "", String I_Mode = "");

        // function that gets the validation accreditation customer to be booked
        [OperationContract]
        Boolean ValidateAccreditedInvestorStatusDuringDealBooking(long I_CustomerID, String I_ProductCode = "", String I_Mode = "");

        //  Customer Type
        [OperationContract]
        string DB_Get_CustomerType(string I_CustomerName);

        // Customer Group
        [OperationContract]
        string DB_Get_CustomerGroup(string I_CustomerCode);

        //  Dealer Group
        [OperationContract]
        string DB_Get_DealerGroup(string I_DealerName, long I_EntityID);
        //  DB Get Dealer_BookName
        [OperationContract]
        string DB_Get_Dealer_BookName(string I_DealerName, string EntityId);
        /// <summary>
        /// Returns the book id as a string even though GetBookType, GetBookCounterparty and
        /// DB_GetOptionCutMappedToBook take a long book id. The result must be parsed before it is
        /// passed to those operations. For example, "1005" becomes 1005L. The entity id here is
        /// also a string.
        /// </summary>
        [OperationContract]
        string DB_Get_BookId(string I_BookName, string EntityId);
        /// <summary>
        /// Like DB_Get_BookId, this returns the dealer id as a string and takes the entity id as a
        /// string. Callers feeding it into a long-typed parameter must parse it first.
        /// </summary>
        [OperationContract]
        string DB_Get_DealerId(string I_DealerName, string EntityId);
        // DB Validate Customer Status
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.CustomerStatus[] DB_ValidateCustomerStatus(string CustomerId);

        //  DB Get CustomerTax Status
        [OperationContract]
        string DB_Get_CustomerTaxStatus(string I_CustomerId);

        //  DB Get defVault Personal Settings Information
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.PersonalSettings[] DB_Get_DefaultPersonalSettingsInfo(string sObjectName, string I_UserID, string I_EntityID);

        //  DB Get Customer TaxRate Information
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.CustomerTaxRates[] DB_Get_CustomerTaxRates(string CustomerId, string sMaturityDate, string I_EntityID);

        //  DB Get Multi-leg Total TaxRate Information.
        [OperationContract]
        string DB_Get_Multileg_Total_Tax_Rate(string TaxType, string sMaturityDate, string I_EntityID);

        //  DB Get Customer Resident Status
        [OperationContract]
        string DB_Get_CustomerResidentStatus(string I_CustomerId);

        //  Db Get RateSet Name from configSetting
        [OperationContract]
        string DB_Get_RateSetName(string EntityId);

        //  DB Get Main RM from Customer
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.MainRMFromCustomer[] DB_Get_CustomerMainRM(string LoginId, string CustomerId,string CustomerName, string I_EntityID);

        //  DB Get Language
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.LanguageDetails[] DB_Get_Language();

        //  DB Get SettlementInstructions
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.SSIDetails[] DB_Get_SettlementInstructions(PelroRio.DataContracts.PelroRio_GetAll_Static_Data.SSI_Request oReq);

        //  DB Get CustomerActive/Inactive status
        [OperationContract]
        Boolean Is_Active_Customer(string CustomerID);

        //  DB Get Dealer Status
        [OperationContract]
        Boolean IS_Dealer_Active(string I_DealerName);

        //  DCI_Get Entity for Mapped to a Login
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DCI_GetAll_Entity_Data[] GetAllEntityDetailsList(string LoginID);

        //  DB Get Customer CIF number by customerId
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.CustomerCIFNo_Response GetCustomerCIFnoByCustID(PelroRio.DataContracts.PelroRio_GetAll_Static_Data.CustomerCIFNo_Request Req);

        //  Get Option Cuts
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DC_OptionCut_Response[] Get_OptionCut(PelroRio.DataContracts.PelroRio_GetAll_Static_Data.DC_OptionCut_Request oReq);

        //  DCI Get Customer Omnibus Account Names
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.PCI_Customer_Omni_Bus_Acc_Response Get_PCI_Customer_Omni_Bus_Acc(PelroRio.DataContracts.PelroRio_GetAll_Static_Data.PCI_Customer_Omni_Bus_Acc_Request oReq);

        //  Check if RelManager is mapped to Login
        [OperationContract]
        Boolean Check_RelManager_Mapped_To_Login(string I_UserID, string RelManager);

        //  Get the Segment Codes List
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.SegmentCodes_Response[] GetSegmentCodesList(PelroRio.DataContracts.PelroRio_GetAll_Static_Data.SegmentCodes_Request Req);

        //  Get the CIF for the Customer
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.CIFForCustomer_Response[] GetCIFForCustomer(PelroRio.DataContracts.PelroRio_GetAll_Static_Data.CIFForCustomer_Request oReq);

        //  Fetch the Document types for the customer
        [OperationContract]
        PelroRio.DataContracts.PelroRio_GetAll_Static_Data.GetDocumentTypes_Response[] GetDocumentTypes(PelroRio.DataContracts.PelroRio_GetAll_Static_Data.GetDocumentTypes_Request oReq);

        //  Check if it is First Deal for the Customer
        [OperationContract]
        Boolean isFirstDeal_ForCustomer(string CustomerID);
    }
}
namespace PelroRio.Services.PelroRio_SaveAll_DCI_Data
{
    /// <summary>
    /// Contract for the writes: deals, price requests, status updates, rollovers, remarks, emails
    /// and the duplicate-deal check. The interface has no access modifier, so it is internal to
    /// this assembly. Only types compiled here can implement it or reference it by type.
    /// Save_UCPTablesFromPCI_DI and Save_UCPTablesFromPCI_DI_RejectRFQ share the same request and
    /// response types, so on the wire they differ only by operation name. Keep those two names
    /// distinct. The same naming rule applies as for the lookup contract: renaming an operation or
    /// parameter changes the message shape seen by clients.
    /// </summary>
    [ServiceContract]
    interface IPelroRio_SaveAll_DCI_Data
    {
        //  Save the Deal details
        [OperationContract]
        long DB_SaveAll_DCI_Data(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_SaveAll_Deal_Data I_DCI_SaveAll_Deal_Data, string I_ProductCode, string I_Mode);

        //   Function for saving the RFQ data to DB
        [OperationContract]
        long DB_Save_PriceLog(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_SaveAll_RFQ_Data I_DCI_SaveAll_RFQ_Data, string I_ProductCode, string I_Mode);

        //  Update the deal number in FEA
        [OperationContract]
        Boolean Update_Deal_number_in_FEA_Monitor(string I_DealNum, string I_FEA_ID);

        //  Save the RTD for the dealer
        [OperationContract]
        Boolean Save_RouteToDealerRFQ(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.Request_DCI_RouteToDealer_RFQData oReq_RouteToDealerData);

        //  Update the Deal RFQ status and log the information
        [OperationContract]
        Boolean Update_DCDRFQ_STATUS_OnDealSave(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.Request_DCI_UpdateRFQStatus oReq_UpdateRFQStatus);

        //  Update the Deal RFQ status for RTD
        [OperationContract]
        Boolean Update_DCDRFQ_STATUS_RouteToDealer(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.Request_DCI_UpdateRouteToDealerRFQStatus oReq_UpdateRFQStatus);

        //  Get the order execution details from the order number
        [OperationContract]
        PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.Response_DCI_ExecutionDetails Get_Order_Execution_Details(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.Request_DCI_ExecutionDetails oReqExecDtl);

        //  Ping UCP Or PCI Save all the data related to trade capture into the Deal Processor after finding the UCP is Up/Down
        [OperationContract]
        PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertUCPTablesFromPCI_Response SaveUCPTablesFromPCI(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertUCPTablesFromPCI_Request oReq);

        //  Save the email into the email queue 
        [OperationContract]
        PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertEmailRecordForPCI_Response SaveEmailRecordForPCI(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertEmailRecordForPCI_Request oReq);

        //  Save all the roll overed deal data
        [OperationContract]
        PelroRio.DataContracts.DCI_Rollover_DataContract.Response_DCI_RollOver_Update_ParentDeal RollOver_Update_ParentDeal(PelroRio.DataContracts.DCI_Rollover_DataContract.Request_DCI_RollOver_Update_ParentDeal oReq);

        //  Save the data from the DCI and process a message to Trade Capture.
        [OperationContract]
        PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertUCPTablesFromPCI_TradeIdea_Response SaveUCPTablesFromPCI_TradeIdea(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertUCPTablesFromPCI_TradeIdea_Request oReq);

        //  Save the data from the DCI and process a message to Trade Capture
        [OperationContract]
        PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertUCPTablesFromPCI_DI_Response Save_UCPTablesFromPCI_DI(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertUCPTablesFromPCI_DI_Request oReq);

        //  Save the data from the DCI and process a rejection message to Trade Capture
        [OperationContract]
        PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertUCPTablesFromPCI_DI_Response Save_UCPTablesFromPCI_DI_RejectRFQ(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_InsertUCPTablesFromPCI_DI_Request oReq);

        //  Save the amended remark
        [OperationContract]
        PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_AmendRemark_Response AmendRMDealerRemark(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_AmendRemark_Request oReq);

        //  Check if it is a Duplicate Deal
        [OperationContract]
        PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.CheckDuplicateDeal_Response CheckDuplicateDeal(PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.CheckDuplicateDeal_Request oReq);
    }
}

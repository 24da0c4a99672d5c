/*
 * Declares the WCF contract for customer and account maintenance. It covers customer lookup,
 * insert, update, delete and verify, and settlement instruction (SSI) read, insert, activate,
 * verify and delete. It also exposes KYC, tax, facility, issuer, contact and CIF tracking calls
 * and many reference-data lookups. Every method is an [OperationContract], and GetCustomer also
 * carries WebInvoke so it can be reached as a JSON POST. The customer and SSI write operations
 * pass user id, server date and IP address strings alongside the data.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Xml.Serialization;
using PelroRio.DataContracts.Static.Common_Data;
using PelroRio.DataContracts.Static.CustomerAccount;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Static.CustomerAccount
{
    /// <summary>
    /// Operation names are the wire contract, as no Name overrides are set, so renaming a method or
    /// changing its parameters breaks clients built against the current contract.
    /// </summary>
    [ServiceContract]
    public interface ICustomerAccount
    {
        /// <summary>
        /// Both this and GetAssetDeatils take no arguments and return DCGetAssetDeatils[]; they are
        /// separate operations told apart only by name.
        /// </summary>
        [OperationContract]
        DCGetAssetDeatils[] GetAssetDetails_ELI();

        [OperationContract]
        SSIDefinitionDetails[] DB_Read_SI_Details_ELI(string CustomerID);
        
        /// <summary>
        /// This has the same parameter list as Insert_Update_CustomerSSI, with the
        /// InsertUpdateOptions value as the mode argument. ParentSSId is a long, EntityID an int,
        /// and the server date travels as a string.
        /// </summary>
        [OperationContract]
        bool Insert_Update_CustomerSSI_ELI(InsertUpdateOptions IUOption, SSIDefinitionDetails[] SSIDefn,
           long ParentSSId, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails, int EntityID);

        [OperationContract]
        KYCLinkRuleResponse[] Get_KYC_LinkRule(KYCLinkRuleInput KYCInput);

        [OperationContract]
        ProductClassDetails[] Get_ProductCode();

        [OperationContract]
        SchemeCodesDetails[] Get_SchemeCode_Mapped(string CustomerId);

        [OperationContract]
        AttachAccountDetails[] Get_ACType_By_Visibility_Bitmap(string VisibilityPattern, long EntityID, string RestrictionCode, bool IsMultiEntityEnabled);

        [OperationContract]
        EntityTaxMasterDetails[] Get_EntityTaxMapping_Data(string EntityID, string TaxType);

        [OperationContract]
        TaxUnderlyingTypeDetails[] Get_Tax_Underlinded_Type_Data();

        /// <summary>
        /// CustomerCreationDate and both multi-period switches are strings rather than DateTime or
        /// bool, so their accepted values are set by the implementation.
        /// </summary>
        [OperationContract]
        EntityTaxMasterDetails[] Get_TaxTypeData(string EntityID, string CustomerCreationDate,
            string EnableMultiPeriodTaxSetupAtAccountLevel, string DCDMOD_EnableMultiPeriodTaxSetup);

        [OperationContract]
        Check_Customer_Activation[] Check_Customer_Activation(string CustomerID);

        [OperationContract]
        DCGetAssetDeatils[] GetAssetDeatils();

        [OperationContract]
        DCGetPortfolioDeatils[] GetPortfolioDeatils(string CustId);

        /// <summary>
        /// Filters arrive as five strings plus a CustomerDetails object and an int entity id.
        /// </summary>
        [OperationContract]
        SSIDefinitionDetails[] Read_SI_Details(string CustomerID, string VerifiedYN, string Currency, 
            string Product, string Direction, CustomerDetails CustomerDetails, int EntityID);

        /// <summary>
        /// Delete, activate and verify each take the SSI rows as an array. Activate_SSI and
        /// Verify_SSI share one signature with a leading bool flag.
        /// </summary>
        [OperationContract]
        bool Delete_CustomerSSI(SSIDefinitionDetails[] SSIDefn, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails);

        [OperationContract]
        bool Activate_SSI(bool BlnActivate, SSIDefinitionDetails[] SSIInput, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails);

        [OperationContract]
        bool Insert_Update_CustomerSSI(InsertUpdateOptions IUOption, SSIDefinitionDetails[] objInstructionCommonData,
          long ParentSSId, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails, int EntityID);

        [OperationContract]
        bool Verify_SSI(bool BlnActivate, SSIDefinitionDetails[] SSIInput, string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails);

        [OperationContract]
        FetchFacility[] FetchFacility(string Cust_ID);

        [OperationContract]
        FetchFacility[] FetchFacilityDetails(string Cust_ID, string FacDesc);
 
        [OperationContract]
        string FetchCIF(string Cust_ID);

        /// <summary>
        /// On a web HTTP endpoint this answers POST at the relative URI GetCustomer, reading and
        /// writing JSON. The Wrapped body style means the request is one JSON object whose member
        /// names must match the parameter names exactly, as in {"EntityID":"1","CustomePAN":0,...},
        /// with CustomePAN a JSON number because it is a long. The result comes back wrapped under
        /// GetCustomerResult. On a SOAP endpoint the WebInvoke attribute has no effect.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "GetCustomer", Method = "POST",
          ResponseFormat = WebMessageFormat.Json, RequestFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]

        CustomerManagerData[] GetCustomer(string EntityID, string CustomerName, long CustomePAN, string NotesACNo, string AccountNo, bool EditedCols, string CustomerLRCCheck);

        [OperationContract]
        CustomerLRCData[] Read_CustomerID_Name(string LoginID, string EntityID, string WhereCondition, string ConsolCondition, string LoadAllCustomers, string CustomerLRCCheck);

        [OperationContract]
        CustomerDefinitionMaster_Local[] Get_Customer_Definition_Locale(int EntityID);

        /// <summary>
        /// This returns an InsertUpdateResponseOfCustomer object rather than the bool returned by
        /// UpdateCustomer, DeleteCustomer and Verify_Customer. All switches and the account-holder
        /// array travel with the customer data in a single call.
        /// </summary>
        [OperationContract]
        InsertUpdateResponseOfCustomer InsertCustomer(CustomerManagerData CustManager, bool BlnAllowNotesACNo,
            bool AllowCCYAcNo, bool EditedFields, bool BlnAutoRCMapping,
            bool blnVerifiedDeactivatedFields, string GlobalServerDate,
            CustomerAccountHolderData[] AccountHolderData, string LoginID, string IPAddress);

        /// <summary>
        /// Beyond the flags InsertCustomer takes, this adds BlnReMapRM, BlnARMChanged,
        /// I_blnUpdateDealsOnCustomerNameChange and blnCustomerNameChanged. BlnAutoRCMapping is not
        /// part of this signature.
        /// </summary>
        [OperationContract]
        bool UpdateCustomer(CustomerManagerData CustomManager, bool BlnAllowNotesACNo,
            bool AllowCCYAcNo, bool EditedFields, bool BlnReMapRM, bool BlnARMChanged, bool blnVerifiedDeactivatedFields,
            bool I_blnUpdateDealsOnCustomerNameChange, string GlobalServerDate, CustomerAccountHolderData[] AccountHolderData, string LoginID,
            bool blnCustomerNameChanged, string IPAddress);

        [OperationContract]
        bool DeleteCustomer(CustomerManagerData customManager, bool EditedFields,
            bool blnVerifiedDeactivatedFields, string LoginID, string GlobalServerDate, string IPAddress);

        /// <summary>
        /// All three relationship checks return RelationShipExistsDetails, and only this one takes
        /// the BlnNewAC flag.
        /// </summary>
        [OperationContract]
        RelationShipExistsDetails IsRelationShipExist(bool BlnNewAC, CustomerManagerData CustManager);

        [OperationContract]
        RelationShipExistsDetails IC_Based_Account_RelationShip_Exist(CustomerManagerData CustManager);

        [OperationContract]
        RelationShipExistsDetails OCIS_Based_Account_Relationship_Exist(CustomerManagerData CustManager);

        [OperationContract]
        SSIAndKYCForAccountVerification[] CheckSSIAndKYCForAccountVerification(string Flag, string CustomerID, string EntityId);

        /// <summary>
        /// DBName uses the DBN type from PelroRio.SVCLib.Core.DB, which is why that namespace is
        /// imported.
        /// </summary>
        [OperationContract]
        FieldLength[] GetFieldLength(string TableName, string ColumnName, DBN DBName);

        [OperationContract]
        bool Verify_Customer(CustomerManagerData CustManager, bool EditedFields,
            bool VerifiedDeactivatedFields, string LoginID, string GlobalServerDate, string IPAddress);

        [OperationContract]
        CustomerTypes[] DB_Read_Customer_Types(string I_intEntityId, bool I_blnCloseConn, string i_strACType);

        [OperationContract]
        ReadBookName[] ReadBookName(string I_intEntityId);

        [OperationContract]
        ReadBookName[] Read_RM_Mapped_BookName(string DealerName, string EntityID);

        [OperationContract]
        AhClassificationFields[] Get_AhClassificationFields(string I_CustomerID);

        /// <summary>
        /// CustomerID is an int here, in DB_Get_ContactDetails and in
        /// DB_Get_Customer_Group_Details, but a string in the other customer operations, so callers
        /// convert before calling.
        /// </summary>
        [OperationContract]
        CustomerLimit[] DB_Get_Limit_Details(int CustomerID);

        [OperationContract]
        Profile_Contact_Fields[] DB_Get_ContactDetails(int CustomerID);

        [OperationContract]
        GetUserName[] Read_User_Name(string I_strUserID);

        [OperationContract]
        AhAdditionalFields[] Get_AhAdditionalFields(string I_CustomerID, string AH_ID);

        [OperationContract]
        CustomerGroupDetails[] DB_Get_Customer_Group_Details(int CustomerID);

        [OperationContract]
        Industry_description[] DB_Get_Industry_Code(string AllocCode, string EntityID);

        [OperationContract]
        credit_officer[] DB_Get_Credit_Officer(string AllocCode);

        [OperationContract]
        DC_Issuer_Name[] Get_Issuer_Names();

        [OperationContract]
        DC_Issuer_Name[] Read_Customer_Issuer_Data(string I_strCustomerID);

        /// <summary>
        /// Contacts are inserted as an array for one customer, while the delete takes only a
        /// customer id. The contract does not group the two calls into one unit.
        /// </summary>
        [OperationContract]
        bool InsertContactPersonInfo(string CustomerID, Profile_Contact_Fields[] ProfileContactFields);

        [OperationContract]
        bool DeleteContactPersonInfo(string CustomerID);

        [OperationContract]
        CustomerDetails GetColumns();

        /// <summary>
        /// GlobalServerDate is a DateTime here and in the next operation, but a string in the
        /// customer and SSI write operations.
        /// </summary>
        [OperationContract]
        bool CustomerGroupMappingBasedOnAllocationCode(string CustomerID, string CustName, string AlocCode, DateTime GlobalServerDate, string Created_By);

        [OperationContract]
        bool CustomerMapToMassMarketCustomerGroup(string CustomerID, string CustName, DateTime GlobalServerDate, string Created_By);

        [OperationContract]
        bool InsertUpdate_Customer_Optional_Fields(AhAdditionalFields[] AdditionalFields,string IUType);

        /// <summary>
        /// Entity ids cross this contract as long here, as int in some operations and as string in
        /// others.
        /// </summary>
        [OperationContract]
        DC_Read_Language_For_Entity[] Read_Language_For_Entity(long Entity_Id);

        [OperationContract]
        DC_Get_RM_Group_RMNames[] Get_RM_Group_RMNames(long Entity_Id);

        [OperationContract]
        ProductName[] Read_Product_Name();

        [OperationContract]
        ProductDetails[] GetProductDetails();

        /// <summary>
        /// These two issuer operations share one signature and are told apart only by name.
        /// </summary>
        [OperationContract]
        bool DB_Insert_Update_Issuer_Details_SCA_Aggrement(CustomerManagerData I_oCustomer, Customer_Issuer_Map[] oCIssuer);

        [OperationContract]
        bool DB_Insert_Update_Issuer_Details_SCAAgg(CustomerManagerData I_oCustomer, Customer_Issuer_Map[] oCIssuer);

        /// <summary>
        /// This has the same signature as DB_Insert_Online_CIF_Tracking_Response: a values string,
        /// a response string and two reference strings.
        /// </summary>
        [OperationContract]
        bool DB_Insert_SIBS_Online_CIF_Tracking_Response(string strValuesString,
                                                            string I_strResponse_String, string I_strSysTrcAudNo, string I_strRetrivalRefNo);

        [OperationContract]
        DC_Get_LOV_Mapping[] DB_Get_LOV_Mapping(string strDataType, string strMisc1);

        [OperationContract]
        DC_Get_PelroRio_Mapping[] DB_Get_PelroRio_Mapping(string strDataType, string strMisc1);

        [OperationContract]
        DC_Get_Cust_Type[] DB_Get_Cust_Type(string I_DocType, string strEntityId);

        [OperationContract]
        bool DB_Insert_Online_CIF_Tracking(string strValuesString,
                                                   string I_strCIF_Req_Response, string I_strID_Type, string I_strID_No, string g_EntityId, string UserName);

        [OperationContract]
        bool DB_Insert_Online_CIF_Tracking_Response(string strValuesString,
                                                    string I_strResponse_String, string I_strSysTrcAudNo, string I_strRetrivalRefNo);

        [OperationContract]
        int getNextvalue(string tableName, string ColumnName);

        [OperationContract]
        DC_Get_PelroRio_AH_NameDetails[] DB_Get_PelroRio_AH_NameDetails(string strUseUniqueCINAcrossEntities, string I_docType, string I_docId, string Entity_Id);

        [OperationContract]
        DC_Issuer_Name[] Get_Issuer_Details(string I_strCustomerID);

        /// <summary>
        /// This is the one operation that takes an array of request inputs and returns a single
        /// output object.
        /// </summary>
        [OperationContract]
        DC_sendReceiveRequestStringOutput sendReceiveRequestString(DC_sendReceiveRequestStringInput[] objDC_sendReceiveRequestStringInput);

        [OperationContract]
        DC_DB_Get_AH_ID_Details[] DB_Get_AH_ID_Details(string CIFNo, string CustName, string Entity_Id);
        
        [OperationContract]
        DC_DB_Get_PANBY_Externalid[] DB_Get_AH_ID_BY_AH_Doc_ID(string strDocID);

        [OperationContract]
        DC_Get_RM_Group_RMNames[] Get_RM_Group_RMNames_LRC(long Entity_Id, string strLoginID);

        /// <summary>
        /// Account numbers come back as one string rather than an array; its layout is set by the
        /// implementation.
        /// </summary>
        [OperationContract]
        string DB_Read_ALL_Acc_Nos(string I_CustomerID, string I_strCcy, string I_strAccType);

        [OperationContract]
        bool DB_UpdateFacilityTypeAndFacilityLinkNo(DC_ReadALLAssetNamesAndExchangeNameIn[] I_DC_ReadALLAssetNamesAndExchangeNameIn);

        [OperationContract]
        bool DB_GetPortfolioBalance(string strInstructionId);

        [OperationContract]
        DC_GetExchangeName[] GetExchangeName();

        /// <summary>
        /// The bulk insert takes no ParentSSId or EntityID, unlike Insert_Update_CustomerSSI.
        /// </summary>
        [OperationContract]
        bool DB_Bulk_Insert_CustomerSSI(InsertUpdateOptions IUOption, SSIDefinitionDetails[] SSIDetailsResponse,
           string UserID, string GlobalServerDate, string IPAddress, CustomerDetails CustomerDetails);

        [OperationContract]
        DC_DB_Get_Mapped_Books_BookGroup[] Get_Mapped_BookGroup_AND_BookNames(long EntityID);

        /// <summary>
        /// This takes one CustomerManagerData and returns an array of them, unlike InsertCustomer,
        /// which takes flags and returns an InsertUpdateResponseOfCustomer.
        /// </summary>
        [OperationContract]
        CustomerManagerData[] InsertCustomers(CustomerManagerData CustManager);
  
        [OperationContract]
        CustomerManagerData[] fillelicustomeraccount(string eliaccno);
 
        /// <summary>
        /// This, CheckSingleCustomerByCIFNo and CheckDuplicateAccountNumberForCustomer each answer
        /// with a bool whose meaning is fixed by the implementation.
        /// </summary>
        [OperationContract]
        bool CHECK_DUPLICATE_ELIACCNO(string eliaccno);

        [OperationContract]
        bool Update_CustomerInfo(CustomerManagerData custmanagerdata);

        [OperationContract]
        Customer_Different_Address[] DB_Get_Diff_Address(string CustomerID, string Indicator_Type);

        [OperationContract]
        string Get_CommonDataMiscValue(string Misc1);

        [OperationContract]
        string Get_FacilityLinkNo(string Product, string FacDesc);

        [OperationContract]
        CollateralType[] Get_CommonDatacollateralValue();

        [OperationContract]
        bool CheckSingleCustomerByCIFNo(string CIFNo);

        [OperationContract]
        bool CheckDuplicateAccountNumberForCustomer(string AccountNo, string EntityID);

        [OperationContract]
        string GetCustomerBookName(string CustomerID);

        [OperationContract]
        DC_DealerName[] Get_DealerName(string DealerType);

        [OperationContract]
        DC_RiskProfile[] Get_RiskProfile();
    }
}

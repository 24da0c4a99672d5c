namespace DorsaZa.CustomerProfileService {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class CustomerProfileClient : System.ServiceModel.ClientBase<ICustomerProfile>, ICustomerProfile {

        public DC_CountryNames[] DB_Get_Country_Names() {
            return base.Channel.DB_Get_Country_Names();
        }

        public System.Threading.Tasks.Task<DC_CountryNames[]> DB_Get_Country_NamesAsync() {
            return base.Channel.DB_Get_Country_NamesAsync();
        }

        public DC_Get_CommonDataValues[] DB_Get_CommonDataValues(string strDataType) {
            return base.Channel.DB_Get_CommonDataValues(strDataType);
        }

        public System.Threading.Tasks.Task<DC_Get_CommonDataValues[]> DB_Get_CommonDataValuesAsync(string strDataType) {
            return base.Channel.DB_Get_CommonDataValuesAsync(strDataType);
        }

        public DC_Allocation_code[] DB_Get_Allocation_code(string Industry, string RMofficer) {
            return base.Channel.DB_Get_Allocation_code(Industry, RMofficer);
        }

        public System.Threading.Tasks.Task<DC_Allocation_code[]> DB_Get_Allocation_codeAsync(string Industry, string RMofficer) {
            return base.Channel.DB_Get_Allocation_codeAsync(Industry, RMofficer);
        }

        public DC_Get_Common_Data_Education_level[] DB_Get_Common_Data_Education_level() {
            return base.Channel.DB_Get_Common_Data_Education_level();
        }

        public System.Threading.Tasks.Task<DC_Get_Common_Data_Education_level[]> DB_Get_Common_Data_Education_levelAsync() {
            return base.Channel.DB_Get_Common_Data_Education_levelAsync();
        }

        public DC_Read_Document_Types[] DB_Read_Document_Types(string I_lngEntityId) {
            return base.Channel.DB_Read_Document_Types(I_lngEntityId);
        }

        public System.Threading.Tasks.Task<DC_Read_Document_Types[]> DB_Read_Document_TypesAsync(string I_lngEntityId) {
            return base.Channel.DB_Read_Document_TypesAsync(I_lngEntityId);
        }

        public DC_Get_Common_Data[] DB_Get_Common_Data(string I_strWhereCond) {
            return base.Channel.DB_Get_Common_Data(I_strWhereCond);
        }

        public System.Threading.Tasks.Task<DC_Get_Common_Data[]> DB_Get_Common_DataAsync(string I_strWhereCond) {
            return base.Channel.DB_Get_Common_DataAsync(I_strWhereCond);
        }

        public DC_Get_Common_Data[] DB_Get_Common_Data_Map(string I_strWhereCond) {
            return base.Channel.DB_Get_Common_Data_Map(I_strWhereCond);
        }

        public System.Threading.Tasks.Task<DC_Get_Common_Data[]> DB_Get_Common_Data_MapAsync(string I_strWhereCond) {
            return base.Channel.DB_Get_Common_Data_MapAsync(I_strWhereCond);
        }

        public DC_Get_Relationship_Pkg_Code[] Get_Relationship_Pkg_Code(long I_lngEntityId) {
            return base.Channel.Get_Relationship_Pkg_Code(I_lngEntityId);
        }

        public System.Threading.Tasks.Task<DC_Get_Relationship_Pkg_Code[]> Get_Relationship_Pkg_CodeAsync(long I_lngEntityId) {
            return base.Channel.Get_Relationship_Pkg_CodeAsync(I_lngEntityId);
        }

        public DC_Get_Customer_Segment_Indicator[] Get_Customer_Segment_Indicator(long I_lngEntityId) {
            return base.Channel.Get_Customer_Segment_Indicator(I_lngEntityId);
        }

        public System.Threading.Tasks.Task<DC_Get_Customer_Segment_Indicator[]> Get_Customer_Segment_IndicatorAsync(long I_lngEntityId) {
            return base.Channel.Get_Customer_Segment_IndicatorAsync(I_lngEntityId);
        }

        public DC_Get_State_Details[] DB_Get_State_Details(long I_lngEntityId) {
            return base.Channel.DB_Get_State_Details(I_lngEntityId);
        }

        public System.Threading.Tasks.Task<DC_Get_State_Details[]> DB_Get_State_DetailsAsync(long I_lngEntityId) {
            return base.Channel.DB_Get_State_DetailsAsync(I_lngEntityId);
        }

        public DC_Get_AH_Names[] Get_AH_Names(long I_lngEntityId) {
            return base.Channel.Get_AH_Names(I_lngEntityId);
        }

        public System.Threading.Tasks.Task<DC_Get_AH_Names[]> Get_AH_NamesAsync(long I_lngEntityId) {
            return base.Channel.Get_AH_NamesAsync(I_lngEntityId);
        }

        public DC_Get_AH_Details[] Get_AH_Details(string I_strAHId, string I_strDocType, string I_strDocId, long I_lngEntityId, string I_strWhereClause) {
            return base.Channel.Get_AH_Details(I_strAHId, I_strDocType, I_strDocId, I_lngEntityId, I_strWhereClause);
        }

        public System.Threading.Tasks.Task<DC_Get_AH_Details[]> Get_AH_DetailsAsync(string I_strAHId, string I_strDocType, string I_strDocId, long I_lngEntityId, string I_strWhereClause) {
            return base.Channel.Get_AH_DetailsAsync(I_strAHId, I_strDocType, I_strDocId, I_lngEntityId, I_strWhereClause);
        }

        public bool IsValueExist(DBN I_DBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond) {
            return base.Channel.IsValueExist(I_DBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strWhereCond);
        }

        public System.Threading.Tasks.Task<bool> IsValueExistAsync(DBN I_DBName, string I_strTableName, string I_strFieldName, string I_strFieldValue, string I_strWhereCond) {
            return base.Channel.IsValueExistAsync(I_DBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strWhereCond);
        }

        public DC_Get_ParentCompanyName[] DB_Get_ParentCompanyName(int AhID) {
            return base.Channel.DB_Get_ParentCompanyName(AhID);
        }

        public System.Threading.Tasks.Task<DC_Get_ParentCompanyName[]> DB_Get_ParentCompanyNameAsync(int AhID) {
            return base.Channel.DB_Get_ParentCompanyNameAsync(AhID);
        }

        public DC_Get_ScheduleCode[] DB_Get_ScheduleCode(long I_lngEntityId) {
            return base.Channel.DB_Get_ScheduleCode(I_lngEntityId);
        }

        public System.Threading.Tasks.Task<DC_Get_ScheduleCode[]> DB_Get_ScheduleCodeAsync(long I_lngEntityId) {
            return base.Channel.DB_Get_ScheduleCodeAsync(I_lngEntityId);
        }

        public DC_Get_Counterparty_Codes[] DB_Get_Counterparty_Codes(long I_lngEntityId) {
            return base.Channel.DB_Get_Counterparty_Codes(I_lngEntityId);
        }

        public System.Threading.Tasks.Task<DC_Get_Counterparty_Codes[]> DB_Get_Counterparty_CodesAsync(long I_lngEntityId) {
            return base.Channel.DB_Get_Counterparty_CodesAsync(I_lngEntityId);
        }

        public DC_GeT_salutation_Data[] DB_GeT_salutation_Data(long I_lngEntityId) {
            return base.Channel.DB_GeT_salutation_Data(I_lngEntityId);
        }

        public System.Threading.Tasks.Task<DC_GeT_salutation_Data[]> DB_GeT_salutation_DataAsync(long I_lngEntityId) {
            return base.Channel.DB_GeT_salutation_DataAsync(I_lngEntityId);
        }

        public DC_Get_Profile_Optional_field_Details[] DB_Get_Profile_Optional_field_Details(string I_strAHId) {
            return base.Channel.DB_Get_Profile_Optional_field_Details(I_strAHId);
        }

        public System.Threading.Tasks.Task<DC_Get_Profile_Optional_field_Details[]> DB_Get_Profile_Optional_field_DetailsAsync(string I_strAHId) {
            return base.Channel.DB_Get_Profile_Optional_field_DetailsAsync(I_strAHId);
        }

        public InsertEditAHResponse DB_Insert_Edit_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, string I_strInsertUpdateMode, string I_strLicensee, string LoginID, string Global_Server_Date, string IPAddress) {
            return base.Channel.DB_Insert_Edit_AH(I_udt_AH, udtAccountHolderMandatoryFields, I_strInsertUpdateMode, I_strLicensee, LoginID, Global_Server_Date, IPAddress);
        }

        public System.Threading.Tasks.Task<InsertEditAHResponse> DB_Insert_Edit_AHAsync(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, string I_strInsertUpdateMode, string I_strLicensee, string LoginID, string Global_Server_Date, string IPAddress) {
            return base.Channel.DB_Insert_Edit_AHAsync(I_udt_AH, udtAccountHolderMandatoryFields, I_strInsertUpdateMode, I_strLicensee, LoginID, Global_Server_Date, IPAddress);
        }

        public DC_Get_Account_Names[] DB_Get_Account_Names(long I_lng_AH_ID) {
            return base.Channel.DB_Get_Account_Names(I_lng_AH_ID);
        }

        public System.Threading.Tasks.Task<DC_Get_Account_Names[]> DB_Get_Account_NamesAsync(long I_lng_AH_ID) {
            return base.Channel.DB_Get_Account_NamesAsync(I_lng_AH_ID);
        }

        public DC_Get_Account_Names[] DB_Get_Account_NamesALL(long I_lng_AH_ID) {
            return base.Channel.DB_Get_Account_NamesALL(I_lng_AH_ID);
        }

        public System.Threading.Tasks.Task<DC_Get_Account_Names[]> DB_Get_Account_NamesALLAsync(long I_lng_AH_ID) {
            return base.Channel.DB_Get_Account_NamesALLAsync(I_lng_AH_ID);
        }

        public bool DB_DeActivate_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, int I_intActivation_Flag, string I_strAutoExportAccountHolders, long I_EntityId, string UserID, string IPAddress) {
            return base.Channel.DB_DeActivate_AH(I_udt_AH, udtAccountHolderMandatoryFields, I_intActivation_Flag, I_strAutoExportAccountHolders, I_EntityId, UserID, IPAddress);
        }

        public System.Threading.Tasks.Task<bool> DB_DeActivate_AHAsync(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, int I_intActivation_Flag, string I_strAutoExportAccountHolders, long I_EntityId, string UserID, string IPAddress) {
            return base.Channel.DB_DeActivate_AHAsync(I_udt_AH, udtAccountHolderMandatoryFields, I_intActivation_Flag, I_strAutoExportAccountHolders, I_EntityId, UserID, IPAddress);
        }

        public bool DB_Insert_UpdateUdf(DC_UDFDetails UdfDetails) {
            return base.Channel.DB_Insert_UpdateUdf(UdfDetails);
        }

        public System.Threading.Tasks.Task<bool> DB_Insert_UpdateUdfAsync(DC_UDFDetails UdfDetails) {
            return base.Channel.DB_Insert_UpdateUdfAsync(UdfDetails);
        }

        public DC_UDFSerialNo[] Get_UdfSerialNo(DC_UDFDetails UdfDetails) {
            return base.Channel.Get_UdfSerialNo(UdfDetails);
        }

        public System.Threading.Tasks.Task<DC_UDFSerialNo[]> Get_UdfSerialNoAsync(DC_UDFDetails UdfDetails) {
            return base.Channel.Get_UdfSerialNoAsync(UdfDetails);
        }

        public bool DB_Verify_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, long I_EntityId, string UserID, string IPAddress) {
            return base.Channel.DB_Verify_AH(I_udt_AH, udtAccountHolderMandatoryFields, I_EntityId, UserID, IPAddress);
        }

        public System.Threading.Tasks.Task<bool> DB_Verify_AHAsync(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, long I_EntityId, string UserID, string IPAddress) {
            return base.Channel.DB_Verify_AHAsync(I_udt_AH, udtAccountHolderMandatoryFields, I_EntityId, UserID, IPAddress);
        }

        public DC_Get_Credit_Officer[] DB_Get_Credit_Officer(string AllocCode) {
            return base.Channel.DB_Get_Credit_Officer(AllocCode);
        }

        public System.Threading.Tasks.Task<DC_Get_Credit_Officer[]> DB_Get_Credit_OfficerAsync(string AllocCode) {
            return base.Channel.DB_Get_Credit_OfficerAsync(AllocCode);
        }

        public DC_Get_Industry_Code[] DB_Get_Industry_Code(string AllocCode) {
            return base.Channel.DB_Get_Industry_Code(AllocCode);
        }

        public System.Threading.Tasks.Task<DC_Get_Industry_Code[]> DB_Get_Industry_CodeAsync(string AllocCode) {
            return base.Channel.DB_Get_Industry_CodeAsync(AllocCode);
        }

        public DC_Get_Country_Details[] DB_Get_Country_Details(string I_strCountryCode, string I_strCountryName) {
            return base.Channel.DB_Get_Country_Details(I_strCountryCode, I_strCountryName);
        }

        public System.Threading.Tasks.Task<DC_Get_Country_Details[]> DB_Get_Country_DetailsAsync(string I_strCountryCode, string I_strCountryName) {
            return base.Channel.DB_Get_Country_DetailsAsync(I_strCountryCode, I_strCountryName);
        }

        public DC_UDF_Template[] DB_Get_UDF_TemplateData(string strCust) {
            return base.Channel.DB_Get_UDF_TemplateData(strCust);
        }

        public System.Threading.Tasks.Task<DC_UDF_Template[]> DB_Get_UDF_TemplateDataAsync(string strCust) {
            return base.Channel.DB_Get_UDF_TemplateDataAsync(strCust);
        }

        public DC_UDF_SchemeCode[] DB_Get_UDF_SchemeCode(string strCust, string EntityID) {
            return base.Channel.DB_Get_UDF_SchemeCode(strCust, EntityID);
        }

        public System.Threading.Tasks.Task<DC_UDF_SchemeCode[]> DB_Get_UDF_SchemeCodeAsync(string strCust, string EntityID) {
            return base.Channel.DB_Get_UDF_SchemeCodeAsync(strCust, EntityID);
        }

        public DC_Get_Account_Holder_Definition_Details[] DB_Get_Account_Holder_Definition_Details(string EntityID) {
            return base.Channel.DB_Get_Account_Holder_Definition_Details(EntityID);
        }

        public System.Threading.Tasks.Task<DC_Get_Account_Holder_Definition_Details[]> DB_Get_Account_Holder_Definition_DetailsAsync(string EntityID) {
            return base.Channel.DB_Get_Account_Holder_Definition_DetailsAsync(EntityID);
        }

        public ResidentYNForAccountHolder[] Get_ResidentYN(string EntityID) {
            return base.Channel.Get_ResidentYN(EntityID);
        }

        public System.Threading.Tasks.Task<ResidentYNForAccountHolder[]> Get_ResidentYNAsync(string EntityID) {
            return base.Channel.Get_ResidentYNAsync(EntityID);
        }

        public bool DB_Set_Customer_ApprovedRejected(string sStatus, string AH_Id, string Remarks, string LoginUser) {
            return base.Channel.DB_Set_Customer_ApprovedRejected(sStatus, AH_Id, Remarks, LoginUser);
        }

        public System.Threading.Tasks.Task<bool> DB_Set_Customer_ApprovedRejectedAsync(string sStatus, string AH_Id, string Remarks, string LoginUser) {
            return base.Channel.DB_Set_Customer_ApprovedRejectedAsync(sStatus, AH_Id, Remarks, LoginUser);
        }

        public bool DB_Set_Customer_Deactivated(string sActiveStatus, string AH_Id, string Remarks, string AppUser) {
            return base.Channel.DB_Set_Customer_Deactivated(sActiveStatus, AH_Id, Remarks, AppUser);
        }

        public System.Threading.Tasks.Task<bool> DB_Set_Customer_DeactivatedAsync(string sActiveStatus, string AH_Id, string Remarks, string AppUser) {
            return base.Channel.DB_Set_Customer_DeactivatedAsync(sActiveStatus, AH_Id, Remarks, AppUser);
        }

        public DC_Get_AH_Details[] DB_Get_Customer_Data_From_IPQ(string CIFNo, string sp_Get_Customer_Details_From_IPQ, string LinkServerName, string LinkDatabaseName, string EntityId) {
            return base.Channel.DB_Get_Customer_Data_From_IPQ(CIFNo, sp_Get_Customer_Details_From_IPQ, LinkServerName, LinkDatabaseName, EntityId);
        }

        public System.Threading.Tasks.Task<DC_Get_AH_Details[]> DB_Get_Customer_Data_From_IPQAsync(string CIFNo, string sp_Get_Customer_Details_From_IPQ, string LinkServerName, string LinkDatabaseName, string EntityId) {
            return base.Channel.DB_Get_Customer_Data_From_IPQAsync(CIFNo, sp_Get_Customer_Details_From_IPQ, LinkServerName, LinkDatabaseName, EntityId);
        }

        public bool DB_Set_Gender(string Str_AH_CIF_No, string Str_AH_Gender) {
            return base.Channel.DB_Set_Gender(Str_AH_CIF_No, Str_AH_Gender);
        }

        public System.Threading.Tasks.Task<bool> DB_Set_GenderAsync(string Str_AH_CIF_No, string Str_AH_Gender) {
            return base.Channel.DB_Set_GenderAsync(Str_AH_CIF_No, Str_AH_Gender);
        }

        public DC_Get_AH_Details[] DB_Get_Account_Holder_By_Id(string I_Mode, string I_AH_Doc_Type_Id, string I_AH_Id, string I_CIFNo, string I_EntityId) {
            return base.Channel.DB_Get_Account_Holder_By_Id(I_Mode, I_AH_Doc_Type_Id, I_AH_Id, I_CIFNo, I_EntityId);
        }

        public System.Threading.Tasks.Task<DC_Get_AH_Details[]> DB_Get_Account_Holder_By_IdAsync(string I_Mode, string I_AH_Doc_Type_Id, string I_AH_Id, string I_CIFNo, string I_EntityId) {
            return base.Channel.DB_Get_Account_Holder_By_IdAsync(I_Mode, I_AH_Doc_Type_Id, I_AH_Id, I_CIFNo, I_EntityId);
        }

        public Customer_Id_Doc_Type[] DB_Get_Customer_Id_Doc_Type(string EntityID) {
            return base.Channel.DB_Get_Customer_Id_Doc_Type(EntityID);
        }

        public System.Threading.Tasks.Task<Customer_Id_Doc_Type[]> DB_Get_Customer_Id_Doc_TypeAsync(string EntityID) {
            return base.Channel.DB_Get_Customer_Id_Doc_TypeAsync(EntityID);
        }

        public DC_Get_Industry_RMOfficer_Name[] Get_Industry_RMOfficer_Name(string AllocCode, string EntityID) {
            return base.Channel.Get_Industry_RMOfficer_Name(AllocCode, EntityID);
        }

        public System.Threading.Tasks.Task<DC_Get_Industry_RMOfficer_Name[]> Get_Industry_RMOfficer_NameAsync(string AllocCode, string EntityID) {
            return base.Channel.Get_Industry_RMOfficer_NameAsync(AllocCode, EntityID);
        }

        public DC_Get_Category[] Get_Category(string EntityID) {
            return base.Channel.Get_Category(EntityID);
        }

        public System.Threading.Tasks.Task<DC_Get_Category[]> Get_CategoryAsync(string EntityID) {
            return base.Channel.Get_CategoryAsync(EntityID);
        }

        public DC_Constitution_Master[] Get_Constitution_Master(long EntityID, string CCM_Code) {
            return base.Channel.Get_Constitution_Master(EntityID, CCM_Code);
        }

        public System.Threading.Tasks.Task<DC_Constitution_Master[]> Get_Constitution_MasterAsync(long EntityID, string CCM_Code) {
            return base.Channel.Get_Constitution_MasterAsync(EntityID, CCM_Code);
        }

        public DC_Get_AH_CAH_Details[] Get_AH_CAH_Details(string I_strAHId, string I_strDocType, string I_strDocId, long I_lngEntityId, string I_strWhereClause) {
            return base.Channel.Get_AH_CAH_Details(I_strAHId, I_strDocType, I_strDocId, I_lngEntityId, I_strWhereClause);
        }

        public System.Threading.Tasks.Task<DC_Get_AH_CAH_Details[]> Get_AH_CAH_DetailsAsync(string I_strAHId, string I_strDocType, string I_strDocId, long I_lngEntityId, string I_strWhereClause) {
            return base.Channel.Get_AH_CAH_DetailsAsync(I_strAHId, I_strDocType, I_strDocId, I_lngEntityId, I_strWhereClause);
        }

        public DCSBU_Code_Details[] Get_SBU_Code_Details() {
            return base.Channel.Get_SBU_Code_Details();
        }

        public System.Threading.Tasks.Task<DCSBU_Code_Details[]> Get_SBU_Code_DetailsAsync() {
            return base.Channel.Get_SBU_Code_DetailsAsync();
        }

        public bool Get_Active_Holding_Checking(string CustomerID) {
            return base.Channel.Get_Active_Holding_Checking(CustomerID);
        }

        public System.Threading.Tasks.Task<bool> Get_Active_Holding_CheckingAsync(string CustomerID) {
            return base.Channel.Get_Active_Holding_CheckingAsync(CustomerID);
        }

        public bool Suspend_Active_deals(string CustomerID, string Activeflag, string LoginId) {
            return base.Channel.Suspend_Active_deals(CustomerID, Activeflag, LoginId);
        }

        public System.Threading.Tasks.Task<bool> Suspend_Active_dealsAsync(string CustomerID, string Activeflag, string LoginId) {
            return base.Channel.Suspend_Active_dealsAsync(CustomerID, Activeflag, LoginId);
        }

        public DCSuspention_Remark[] Get_Suspension_Remark(string CustomerID) {
            return base.Channel.Get_Suspension_Remark(CustomerID);
        }

        public System.Threading.Tasks.Task<DCSuspention_Remark[]> Get_Suspension_RemarkAsync(string CustomerID) {
            return base.Channel.Get_Suspension_RemarkAsync(CustomerID);
        }

        public DC_Get_relPackageCode[] Get_relPackageCode(string EntityID) {
            return base.Channel.Get_relPackageCode(EntityID);
        }

        public System.Threading.Tasks.Task<DC_Get_relPackageCode[]> Get_relPackageCodeAsync(string EntityID) {
            return base.Channel.Get_relPackageCodeAsync(EntityID);
        }
    }
}

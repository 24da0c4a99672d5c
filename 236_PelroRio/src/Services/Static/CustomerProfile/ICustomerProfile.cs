/*
 * Declares a WCF service contract, and every member carries [OperationContract], so each one is
 * callable by a client as its own operation. Reads take an entity id, an account holder id or a
 * filter string and return arrays of data contract types. Writes take Account_Holder records,
 * remarks, user and IP values. DB_Insert_Edit_AH returns an InsertEditAHResponse, while the other
 * changes return bool. The interface holds no state and asks for no call order.
 */
using PelroRio.DataContracts.Static.CustomerProfile;
using PelroRio.SVCLib.Core.DB;
using System.ServiceModel;

namespace PelroRio.Services.Static.CustomerProfile
{
    [ServiceContract]
    public interface ICustomerProfile
    {
        [OperationContract]
        DC_CountryNames[] DB_Get_Country_Names();

        [OperationContract]
            DC_Get_CommonDataValues[] DB_Get_CommonDataValues(string strDataType);

        [OperationContract]
        DC_Allocation_code[] DB_Get_Allocation_code(string Industry, string RMofficer);

        [OperationContract]
        DC_Get_Common_Data_Education_level[] DB_Get_Common_Data_Education_level();

        /// <summary>
        /// Unlike Get_Relationship_Pkg_Code and the other entity look-ups below, I_lngEntityId is
        /// typed string here, so callers pass the entity id as text.
        /// </summary>
        [OperationContract]
        DC_Read_Document_Types[] DB_Read_Document_Types(string I_lngEntityId);

        /// <summary>
        /// DB_Get_Common_Data and DB_Get_Common_Data_Map take the same condition string and return
        /// the same DC_Get_Common_Data element type, so a caller can switch between them without
        /// changing how it reads the result.
        /// </summary>
        [OperationContract]
        DC_Get_Common_Data[] DB_Get_Common_Data(string I_strWhereCond);

        [OperationContract]
        DC_Get_Common_Data[] DB_Get_Common_Data_Map(string I_strWhereCond);

        [OperationContract]
        DC_Get_Relationship_Pkg_Code[] Get_Relationship_Pkg_Code(long I_lngEntityId);

        [OperationContract]
        DC_Get_Customer_Segment_Indicator[] Get_Customer_Segment_Indicator(long I_lngEntityId);

        [OperationContract]
        DC_Get_State_Details[] DB_Get_State_Details(long I_lngEntityId);

        [OperationContract]
        DC_Get_AH_Names[] Get_AH_Names(long I_lngEntityId);

        /// <summary>
        /// Get_AH_CAH_Details below takes this same five-parameter list and differs only in its
        /// element type.
        /// </summary>
        [OperationContract]
        DC_Get_AH_Details[] Get_AH_Details(string I_strAHId, string I_strDocType,
                    string I_strDocId, long I_lngEntityId, string I_strWhereClause);

        /// <summary>
        /// Table, field, value and condition all arrive as strings, so the caller chooses which
        /// table and column are tested at each call.
        /// </summary>
        [OperationContract]
        bool IsValueExist(DBN I_DBName, string I_strTableName, string I_strFieldName,
                    string I_strFieldValue, string I_strWhereCond);

        /// <summary>
        /// AhID is an int here, while DB_Get_Account_Names takes a long and Get_AH_Details a
        /// string, so callers convert the id to match each operation.
        /// </summary>
        [OperationContract]
        DC_Get_ParentCompanyName[] DB_Get_ParentCompanyName(int AhID);

        [OperationContract]
        DC_Get_ScheduleCode[] DB_Get_ScheduleCode(long I_lngEntityId);

        [OperationContract]
        DC_Get_Counterparty_Codes[] DB_Get_Counterparty_Codes(long I_lngEntityId);

        [OperationContract]
        DC_GeT_salutation_Data[] DB_GeT_salutation_Data(long I_lngEntityId);

        [OperationContract]
        DC_Get_Profile_Optional_field_Details[] DB_Get_Profile_Optional_field_Details(string I_strAHId);

        /// <summary>
        /// The mode, server date and IP address travel as strings, so their format is agreed
        /// between caller and implementation rather than enforced by this contract.
        /// </summary>
        [OperationContract]
        InsertEditAHResponse DB_Insert_Edit_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields,
                   string I_strInsertUpdateMode, string I_strLicensee, string LoginID, string Global_Server_Date, string IPAddress);

        [OperationContract]
        DC_Get_Account_Names[] DB_Get_Account_Names(long I_lng_AH_ID);

        [OperationContract]
        DC_Get_Account_Names[] DB_Get_Account_NamesALL(long I_lng_AH_ID);

        /// <summary>
        /// Takes the same Account_Holder and Account_Holder_Mandatory_Fields pair as
        /// DB_Insert_Edit_AH and DB_Verify_AH, so a caller can reuse the record it built for
        /// editing.
        /// </summary>
        [OperationContract]
        bool DB_DeActivate_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, int I_intActivation_Flag, string I_strAutoExportAccountHolders, long I_EntityId, string UserID, string IPAddress);

        [OperationContract]
        bool DB_Insert_UpdateUdf(DC_UDFDetails UdfDetails);

        [OperationContract]
        DC_UDFSerialNo[] Get_UdfSerialNo(DC_UDFDetails UdfDetails);

        [OperationContract]
        bool DB_Verify_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, long I_EntityId, string UserID, string IPAddress);

        [OperationContract]
        DC_Get_Credit_Officer[] DB_Get_Credit_Officer(string AllocCode);

        [OperationContract]
        DC_Get_Industry_Code[] DB_Get_Industry_Code(string AllocCode);

        [OperationContract]
        DC_Get_Country_Details[] DB_Get_Country_Details(string I_strCountryCode, string I_strCountryName);

        [OperationContract]
        DC_UDF_Template[] DB_Get_UDF_TemplateData(string strCust);

        [OperationContract]
        DC_UDF_SchemeCode[] DB_Get_UDF_SchemeCode(string strCust, string EntityID);
        
        [OperationContract]
        DC_Get_Account_Holder_Definition_Details[] DB_Get_Account_Holder_Definition_Details(string EntityID);

        [OperationContract]
        ResidentYNForAccountHolder[] Get_ResidentYN(string EntityID);

        [OperationContract]
        bool DB_Set_Customer_ApprovedRejected(string sStatus, string AH_Id, string Remarks, string LoginUser);

        [OperationContract]
        bool DB_Set_Customer_Deactivated(string sActiveStatus, string AH_Id, string Remarks, string AppUser);

        /// <summary>
        /// Besides the CIF number and entity id, the caller supplies
        /// sp_Get_Customer_Details_From_IPQ, LinkServerName and LinkDatabaseName as strings, and
        /// the result reuses the DC_Get_AH_Details element type.
        /// </summary>
        [OperationContract]
        DC_Get_AH_Details[] DB_Get_Customer_Data_From_IPQ(string CIFNo, string sp_Get_Customer_Details_From_IPQ, string LinkServerName, string LinkDatabaseName, string EntityId);

        [OperationContract]
        bool DB_Set_Gender(string Str_AH_CIF_No, string Str_AH_Gender);

        [OperationContract]
        DC_Get_AH_Details[] DB_Get_Account_Holder_By_Id(string I_Mode, string I_AH_Doc_Type_Id, string I_AH_Id, string I_CIFNo, string I_EntityId);

        [OperationContract]
        Customer_Id_Doc_Type[] DB_Get_Customer_Id_Doc_Type(string EntityID);

        [OperationContract]
        DC_Get_Industry_RMOfficer_Name[] Get_Industry_RMOfficer_Name(string AllocCode, string EntityID);

        /// <summary>
        /// Get_Category takes the entity id as a string, while Get_Constitution_Master below takes
        /// a long.
        /// </summary>
        [OperationContract]
        DC_Get_Category[] Get_Category(string EntityID);

        [OperationContract]
        DC_Constitution_Master[] Get_Constitution_Master(long EntityID, string CCM_Code);

        [OperationContract]
        DC_Get_AH_CAH_Details[] Get_AH_CAH_Details(string I_strAHId, string I_strDocType,
                    string I_strDocId, long I_lngEntityId, string I_strWhereClause);

        [OperationContract]
        DCSBU_Code_Details[] Get_SBU_Code_Details();

        /// <summary>
        /// These three operations key on CustomerID as a string rather than on the numeric account
        /// holder ids used above.
        /// </summary>
        [OperationContract]
        bool Get_Active_Holding_Checking(string CustomerID);

        [OperationContract]
        bool Suspend_Active_deals(string CustomerID, string Activeflag, string LoginId);

        [OperationContract]
        DCSuspention_Remark[] Get_Suspension_Remark(string CustomerID);

        [OperationContract]
        DC_Get_relPackageCode[] Get_relPackageCode(string EntityID);
    }
}

/*
 * Defines serializable data contracts for three areas: mapping relationship managers to customer
 * groups, customer/RM setup with its configuration switches, and compliance rules with their
 * customer mappings and log rows. The classes hold no logic and share no state; each is a set of
 * auto-properties that the DataContractSerializer reads and writes. Only [DataMember] properties
 * cross the wire, and none sets a Name, so each property name is also its element name and
 * renaming one changes the contract clients see. Several classes repeat the same fields with
 * different types, so the caller must convert values that move between them.
 */
using System;
using System.ServiceModel;
using System.Data.SqlClient;
using System.Runtime.Serialization;

using System.Web.Services;
using System.ServiceModel.Activation;

using System.Web;

using System.ServiceModel.Web;


namespace PelroRio.DataContracts.Customer_Group_Mapping
{
    /// <summary>
    /// Pairs two group names as plain strings; nothing here checks that they differ or that either
    /// one exists.
    /// </summary>
    [DataContract]
    public class ParentChildRMGroup
    {
        [DataMember]
        public string ParentGroup { get; set; }

        [DataMember]
        public string ChildGroup { get; set; }
    }

    /// <summary>
    /// Carries one RM-to-customer-group mapping row in which every field, ids and dates included,
    /// is a string except EntityID. Callers format and parse these values themselves, unlike
    /// RM_Customer_Group_Map_Data, which uses DateTime and long for members of the same names.
    /// </summary>
    [DataContract]
    public class RM_Map
    {
        //{{ Customer_Group_Mapping
        [DataMember]
        public string RCM_Id { get; set; }

        [DataMember]
        public string LoginID { get; set; }

        [DataMember]
        public string RM_Group_Name { get; set; }

        [DataMember]
        public string RM_Manager_Name { get; set; }

        [DataMember]
        public string RM_Group_Key { get; set; }

        [DataMember]
        public string RM_Parent_Group_key { get; set; }

        [DataMember]
        public string RM_GS_Type { get; set; }

        [DataMember]
        public string Customer_GS_Type { get; set; }

        [DataMember]
        public string Customer_Group_Name { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Access_Type { get; set; }

        [DataMember]
        public string MainRM_YN { get; set; }

        /// <summary>
        /// Valid_From and Valid_To are strings, so the serializer does no date checking here; an
        /// empty or malformed value reaches the receiver unchanged.
        /// </summary>
        [DataMember]
        public string Valid_From { get; set; }

        [DataMember]
        public string Valid_To { get; set; }

        [DataMember]
        public string RM_Key { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public string LRM_Id { get; set; }

        /// <summary>
        /// RM_ID and Customer_ID are strings in this class while EntityID is a 64-bit number, so
        /// the three ids need different handling when they are read or compared.
        /// </summary>
        [DataMember]
        public string RM_ID { get; set; }

        [DataMember]
        public string Customer_ID { get; set; }
        /// <summary>
        /// EntityID is a non-nullable Int64, so if the sender leaves it out it stays 0 rather than
        /// null.
        /// </summary>
        [DataMember]
        public Int64 EntityID { get; set; }


        [DataMember]
        public string Sales_Name { get; set; } // FXFIQ-275
        //}} Customer_Group_Mapping
    }

    /// <summary>
    /// Carries an RM id as a 32-bit int, while MappedRM carries its RM_ID as Int64. An id above
    /// Int32.MaxValue (2,147,483,647) fits there but cannot be held here.
    /// </summary>
    [DataContract]
    public class FindRMName
    {
        [DataMember]
        public int RM_ID { get; set; }
        [DataMember]
        public string Rel_manager_name { get; set; }
    }

    /// <summary>
    /// CustomerId is a string here, whereas GridData and RM_Customer_Group_Map_Data carry a
    /// customer id as a 64-bit number, so moving a value between them needs a parse.
    /// </summary>
    [DataContract]
    public class Customer_Details
    {
        [DataMember]
        public string Customer_Name { get; set; }
        [DataMember]
        public string CustomerId { get; set; }
        [DataMember]
        public string CustomerGroup { get; set; }
    }
}

namespace PelroRio.DataContracts.Customer_RM_Setup
{

    /// <summary>
    /// A mapping row for RM setup with typed fields: DateTime for the validity and creation times
    /// and long for the ids. DateTime is a value type, so an unset date arrives as
    /// DateTime.MinValue, not null, and a receiver cannot tell an omitted date from that value.
    /// </summary>
    [DataContract]
    public class RM_Customer_Group_Map_Data
    {
        [DataMember]
        public string RM_Group_Name { get; set; }

        [DataMember]
        public string Rel_Manager_Name { get; set; }

        [DataMember]
        public string RM_GS_Type { get; set; }

        [DataMember]
        public string Customer_GS_Type { get; set; }

        [DataMember]
        public string Customer_Group_Name { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Access_Type { get; set; }

        [DataMember]
        public DateTime Valid_From { get; set; }

        [DataMember]
        public DateTime Valid_To { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public DateTime Created_At { get; set; }

        /// <summary>
        /// RCM_Id is a long here but a string in RM_Map, so copying between the two requires
        /// conversion; a missing value reads as 0.
        /// </summary>
        [DataMember]
        public long RCM_Id { get; set; }

        [DataMember]
        public string MainRM_YN { get; set; }

        [DataMember]
        public long CustomerId { get; set; }

        [DataMember]
        public long RM_Id { get; set; }

        [DataMember]
        public long EntityID { get; set; }

        /// <summary>
        /// UserID and IPAddress travel with the row alongside Created_By. The contract only carries
        /// them as strings and does nothing with them.
        /// </summary>
        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string IPAddress { get; set; }
        /// <summary>
        /// These carry the same names as GridData's members but have no Order. The serializer
        /// therefore writes them in alphabetical order among the other members, not last as
        /// declared.
        /// </summary>
        [DataMember]
        public string MAPPED_YN { get; set; }

        [DataMember]
        public string GS { get; set; }
    }

    /// <summary>
    /// Has the same member names as RM_Customer_Group_Map_Data, but Valid_From, Valid_To and
    /// Created_At are strings. A row copied between the two therefore needs an explicit date
    /// conversion, and the different class name gives this type a separate data-contract name.
    /// </summary>
    [DataContract]
    public class RM_Customer_Group_Map_Data_ang_valdanix
    {
        [DataMember]
        public string RM_Group_Name { get; set; }

        [DataMember]
        public string Rel_Manager_Name { get; set; }

        [DataMember]
        public string RM_GS_Type { get; set; }

        [DataMember]
        public string Customer_GS_Type { get; set; }

        [DataMember]
        public string Customer_Group_Name { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Access_Type { get; set; }

        [DataMember]
        public string Valid_From { get; set; }

        [DataMember]
        public string Valid_To { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        [DataMember]
        public long RCM_Id { get; set; }

        [DataMember]
        public string MainRM_YN { get; set; }

        [DataMember]
        public long CustomerId { get; set; }

        [DataMember]
        public long RM_Id { get; set; }

        [DataMember]
        public long EntityID { get; set; }

        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string IPAddress { get; set; }

        [DataMember]
        public string MAPPED_YN { get; set; }

        [DataMember]
        public string GS { get; set; }
    }

    /// <summary>
    /// Carries configuration switches for the current entity. Every member except CurrentEntityId
    /// is a string, so the contract sets no rule on flag values and each consumer decides which
    /// strings mean on or off. No Order is set, so members serialize alphabetically rather than in
    /// declaration order.
    /// </summary>
    [DataContract]
    public class ConfigVariable_Data
    {
        /// <summary>
        /// CurrentEntityId is a non-nullable Int64 and reads as 0 when it is not sent.
        /// </summary>
        [DataMember]
        public Int64 CurrentEntityId { get; set; }
        [DataMember]
        public string sEnableCrossEntityStaticSetup { get; set; }
        [DataMember]
        public string sCustomerLayoutType { get; set; }
        [DataMember]
        public string sExportToExcelPath { get; set; }
        [DataMember]
        public string sExcelLaunchSaveOption { get; set; }
        [DataMember]
        public string sEnableCustomerRMMapHistory { get; set; }
        [DataMember]
        public string sStoreIDFieldsInLRCMappingTables { get; set; }
        [DataMember]
        public string sAutoRefreshLRCForNewCustomer { get; set; }
        [DataMember]
        public string sOptionCounterpartyLinkType { get; set; }
        [DataMember]
        public string sCaptureCityAsLocationInBookSetup { get; set; }
        [DataMember]
        public string sMandatoryBookOwner { get; set; }
        [DataMember]
        public string sEnableDuplicateStaffIdValidation { get; set; }
        [DataMember]
        public string sEnableSalesAndSharedDistribution { get; set; }
        [DataMember]
        public string sValidateSalesIDInDealerRMSetup { get; set; }
        [DataMember]
        public string sCheckRMDealOrderReference { get; set; }
        [DataMember]
        public string sLicensee { get; set; }
        [DataMember]
        public string sEnableMainRMGroupHistory { get; set; }
        [DataMember]
        public string sInsertAuditTrailForAutoLRCMapping { get; set; }
        [DataMember]
        public string sAutoRefreshLRCConfirmationMessage { get; set; }
        [DataMember]
        public string sDelayAutoMappingInRMGrouping { get; set; }
        [DataMember]
        public string sDelayAutoRCMappingInRMGrouping { get; set; }
        [DataMember]
        public string sEnableGroupBasedAutoLRMap { get; set; }
        [DataMember]
        public string sAutoRefreshLRCForNewRM { get; set; }
        [DataMember]
        public string sShowDeactivatedRMsInMappingList { get; set; }
        [DataMember]
        public string sRMGroupSetupDisplayOrderKey { get; set; }
        [DataMember]
        public string sAllowCrossEntityLRMapping { get; set; }
        [DataMember]
        public string sCustomerLoadForNonLRC { get; set; }
        [DataMember]
        public string sDisableMMCustomerToRMMapping { get; set; }
        [DataMember]
        public string sLoginDefaultSettingHideBook { get; set; }
        [DataMember]
        public string sLoginDefaultSettingHideCustomer { get; set; }
        [DataMember]
        public string sShowAuthorizedLoginsInDefaultSetting { get; set; }
        [DataMember]
        public string sEnableCrossEntityStaticSetupLDS { get; set; }
        [DataMember]
        public string sUpdateLatestARMCodeInCustomerSetup { get; set; }
        /// <summary>
        /// CaptureAIOAccountNoInCustomerSetup and the s-prefixed member of the same name further
        /// down are separate members with separate wire names. Setting one leaves the other unset,
        /// and a client that sends only one fills only that property.
        /// </summary>
        [DataMember]
        public string CaptureAIOAccountNoInCustomerSetup { get; set; }
        [DataMember]
        public string sShowRMIdAndTLTIdOnCustomerGroupMap { get; set; }
        [DataMember]
        public string sCaptureSeparateCGMassMarketInCustGroupSetup { get; set; }
        //{{ TUF-97
        [DataMember]
        public string AutoCreateCustomerGroupOnAccountCreation { get; set; }
        //}} TUF-97

        //{{ FMF-19
        [DataMember]
        public string sEnableCustomerGroupMakerChecker { get; set; }
        ////}} FMF-19

        //{{ FAF-258
        [DataMember]
        public string sCollateralEnableAuditTrail { get; set; }
        [DataMember]
        public string sCollateralCaptureDeleteAction { get; set; }
        ////}} FAF-258

        //{{ TUF-443 / TUF-444
        [DataMember]
        public string sCaptureAIOAccountNoInCustomerSetup { get; set; }
        /// <summary>
        /// Like the pair above, this member and the unprefixed
        /// AutoCreateCustomerGroupOnAccountCreation are independent, so each must be filled on its
        /// own for a receiver to see it.
        /// </summary>
        [DataMember]
        public string sAutoCreateCustomerGroupOnAccountCreation { get; set; }
        //}} TUF-443 / TUF-444

        //{{ FQTRM3-346
        [DataMember]
        public string sEnableGroupBasedMapping { get; set; }
        [DataMember]
        public string sDisableGroupCodeInCustomerGroup { get; set; }
        //}} FQTRM3-346

        //{{ FQTRM3-347
        [DataMember]
        public string sCaptureCollateralCalculationFlagInCustGroupSetUp { get; set; }

        //{{ FQTRM3-358
        [DataMember]
        public string sHideCustomerFilterOnViewStaticData { get; set; }
        [DataMember]
        public string sCaptureLoginGroupToRMMapping { get; set; }
        // }} FQTRM3-358

        //{{ FXFIQ-722
        [DataMember]
        public string sCheckDualEntityCrossLRMapping { get; set; }
        //}} FXFIQ-722

        //{{ FQTRM3-836
        [DataMember]
        public string sDealerRMNameLabel { get; set; }
        [DataMember]
        public string sDealerRMLongNameLabel { get; set; }
        // }} FQTRM3-836

        //{{ FQTRM3-842
        [DataMember]
        public string sShowCustomerGroupFilterInCustGroupSetUp { get; set; }
        // }} FQTRM3-842

        //{{ FQTRM4-2040
        [DataMember]
        public string sCollateralEnableMakerChecker { get; set; }
        // }} FQTRM4-2040

        //{{ FXCC-153 - FXCC-155
        [DataMember]
        public string sCaptureTargetFrequencyFieldsInRMSetup { get; set; }
        [DataMember]
        public string sDisableDealerRMPhysicalDeletion { get; set; }
        //}} FXCC-153 - FXCC-155

        //{{ FXCC-350
        [DataMember]
        public string sEnableAddressFieldInDealerRMSetup { get; set; }
        // }} FXCC-350

        //{{ FXCC-352
        [DataMember]
        public string sCaptureCountryIdInCountrySetup { get; set; }
        //}} FXCC-352

        //{{ FXCC-702
        [DataMember]
        public string sEnablePrimaryRMGroupMapping { get; set; }
        //}} FXCC-702

        //{{ FXCC-1019
        [DataMember]
        public string sBackGroundColourTheme { get; set; }
        //}} FXCC-1019

        //{{ FXCC-1484
        [DataMember]
        public string sEnableAdvancedCustomerMetaDataSetup { get; set; }
        //}} FXCC-1484

    }


    /// <summary>
    /// The Order values 1 to 4 fix the element order as Customer_Name, MAPPED_YN, GS, CustomerId. A
    /// new member added without an Order would be written before all four, because the serializer
    /// emits unordered members first.
    /// </summary>
    [DataContract]
    public class GridData
    {
        [DataMember(Order = 1)]
        public string Customer_Name { get; set; }
        [DataMember(Order = 2)]
        public string MAPPED_YN { get; set; }
        [DataMember(Order = 3)]
        public string GS { get; set; }
        /// <summary>
        /// CustomerId is a non-nullable Int64 and defaults to 0 when absent, so 0 cannot be told
        /// apart from a missing id.
        /// </summary>
        [DataMember(Order = 4)]
        public Int64 CustomerId { get; set; }
    }

    /// <summary>
    /// Order 1 and 2 keep the name ahead of the id on the wire; RM_ID is a 64-bit number here,
    /// unlike the int in FindRMName.
    /// </summary>
    [DataContract]
    public class MappedRM
    {
        [DataMember(Order = 1)]
        public string Rel_Manager_Name { get; set; }
        [DataMember(Order = 2)]
        public Int64 RM_ID { get; set; }

    }

    /// <summary>
    /// Same members as RM_Customer_Group_Map_Data_ang_valdanix, with string dates and long ids. The
    /// types serialize identically, so changes to one are not reflected in the others.
    /// </summary>
    [DataContract]
    public class RM_Customer_Group_Map_Data_CSP
    {
        [DataMember]
        public string RM_Group_Name { get; set; }

        [DataMember]
        public string Rel_Manager_Name { get; set; }

        [DataMember]
        public string RM_GS_Type { get; set; }

        [DataMember]
        public string Customer_GS_Type { get; set; }

        [DataMember]
        public string Customer_Group_Name { get; set; }

        [DataMember]
        public string Customer_Name { get; set; }

        [DataMember]
        public string Access_Type { get; set; }

        [DataMember]
        public string Valid_From { get; set; }

        [DataMember]
        public string Valid_To { get; set; }

        [DataMember]
        public string Created_By { get; set; }

        [DataMember]
        public string Created_At { get; set; }

        /// <summary>
        /// RCM_Id, CustomerId, RM_Id and EntityID are plain longs and read as 0 when a client omits
        /// them.
        /// </summary>
        [DataMember]
        public long RCM_Id { get; set; }

        [DataMember]
        public string MainRM_YN { get; set; }

        [DataMember]
        public long CustomerId { get; set; }

        [DataMember]
        public long RM_Id { get; set; }

        [DataMember]
        public long EntityID { get; set; }

        [DataMember]
        public string UserID { get; set; }

        [DataMember]
        public string IPAddress { get; set; }

        /// <summary>
        /// As in the other mapping rows, MAPPED_YN and GS have no Order and serialize
        /// alphabetically among the other members, not after them.
        /// </summary>
        [DataMember]
        public string MAPPED_YN { get; set; }

        [DataMember]
        public string GS { get; set; }

    }

}

namespace PelroRio.DataContracts.Compliance
{
    /// <summary>
    /// Holds one compliance rule header. Rule_ID is Int64?, so it can be null on the wire.
    /// Created_At, Updated_At and Verified_At are non-nullable DateTime and come back as
    /// DateTime.MinValue whenever they are not sent. Limit_Amount and Revol_Period are strings, so
    /// no numeric check happens during serialization.
    /// </summary>
    [DataContract]
    public class Rule_Definition
    {
        //{{ Rule_Definition
        [DataMember]
        public Int64? Rule_ID { get; set; }
        [DataMember]
        public string Rule_Desc { get; set; }
        [DataMember]
        public string Limit_Ccy { get; set; }
        [DataMember]
        public string Limit_Amount { get; set; }
        [DataMember]
        public string UDF_Template_Id { get; set; }
        [DataMember]
        public string UDF_Template_Name { get; set; }
        [DataMember]
        public string UDF_Template_field { get; set; }
        [DataMember]
        public string Control_Level { get; set; }
        [DataMember]
        public string Limit_Type { get; set; }
        [DataMember]
        public string Revol_Period { get; set; }
        [DataMember]
        public string Revol_Period_Type { get; set; }
        [DataMember]
        public string Verified_YN { get; set; }
        [DataMember]
        public string Active_YN { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        [DataMember]
        public DateTime Created_At { get; set; }
        [DataMember]
        public string Updated_By { get; set; }
        [DataMember]
        public DateTime Updated_At { get; set; }
        [DataMember]
        public string Verified_By { get; set; }
        [DataMember]
        public DateTime Verified_At { get; set; }
        //}} Rule_Definition

        [DataMember]
        public string UDF_Display_Name { get; set; }

        /// <summary>
        /// Control_Level_Msg and UDF_Display_Name sit outside the fields grouped above and are
        /// carried as free text.
        /// </summary>
        [DataMember]
        public string Control_Level_Msg { get; set; }

        /// <summary>
        /// Login_Id and U_Id are independent members; a sender must fill each one it wants the
        /// receiver to see, since nothing here copies one into the other.
        /// </summary>
        [DataMember]
        public string Login_Id { get; set; }

        //FXCC-1200 - Changes to save Login ID to UDF Table
        [DataMember]
        public string U_Id { get; set; }

    }

    /// <summary>
    /// Holds one detail row of a rule. RDD_ID is nullable but RDD_Rule_ID is a plain Int64, so a
    /// detail sent without a rule id arrives with 0 instead of null, unlike
    /// Rule_Definition.Rule_ID. The _YN flags and the other codes are unchecked strings.
    /// </summary>
    [DataContract]
    public class Rule_Definition_Detail
    {
        //{{ Rule_Definition_Detail
        [DataMember]
        public Int64? RDD_ID { get; set; }
        [DataMember]
        public Int64 RDD_Rule_ID { get; set; }
        [DataMember]
        public string Purpose_Code { get; set; }
        [DataMember]
        public string CCY_Pair { get; set; }
        [DataMember]
        public string Underlying_YN { get; set; }
        [DataMember]
        public string BS_Direction { get; set; }
        [DataMember]
        public string Tenor_Check { get; set; }
        [DataMember]
        public string Tenor_Type { get; set; }
        [DataMember]
        public string Deal_Event { get; set; }
        [DataMember]
        public string Active_YN { get; set; }
        [DataMember]
        public string App_On_Swap { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        //}} Rule_Definition_Detail
    }

    /// <summary>
    /// Carries a single currency code as a string, with no format check.
    /// </summary>
    [DataContract]
    public class Currency_Code
    {
        [DataMember]
        public string Code { get; set; }
    }

    /// <summary>
    /// Template_ID and Template_Name are strings, like UDF_Template_Id and UDF_Template_Name on
    /// Rule_Definition, so values can pass between them without conversion.
    /// </summary>
    [DataContract]
    public class UDF_Template_Details
    {
        [DataMember]
        public string Template_ID { get; set; }
        [DataMember]
        public string Template_Name { get; set; }
        [DataMember]
        public string Field_Name { get; set; }
        [DataMember]
        public string Field_Display_Name { get; set; }
    }

    /// <summary>
    /// Links a rule to accounts or customers. RCM_ID and RCM_Rule_ID are non-nullable and default
    /// to 0, and RCM_CustGroup_ID is the only nullable id. RCM_Start_Date and RCM_End_Date are
    /// DateTime, so an unset date is DateTime.MinValue, and nothing here checks that the end falls
    /// after the start.
    /// </summary>
    [DataContract]
    public class Rule_Customer_Map
    {
        //{{ Rule_Customer_Map
        [DataMember]
        public Int64 RCM_ID { get; set; }
        [DataMember]
        public Int64 RCM_Rule_ID { get; set; }
        [DataMember]
        public string RCM_Account_Type { get; set; }
        [DataMember]
        public string RCM_Account_Field { get; set; }
        [DataMember]
        public string RCM_Account_Check { get; set; }
        [DataMember]
        public string RCM_Account_Value { get; set; }
        [DataMember]
        public string RCM_Limit_On { get; set; }
        [DataMember]
        public DateTime RCM_Start_Date { get; set; }
        [DataMember]
        public DateTime RCM_End_Date { get; set; }
        [DataMember]
        public string RCM_Active_YN { get; set; }
        /// <summary>
        /// SqlString is carried as an ordinary string member; the contract neither builds nor
        /// inspects its content.
        /// </summary>
        [DataMember]
        public string SqlString { get; set; }
        [DataMember]
        public string RCM_Account_Display { get; set; }
        [DataMember]
        public Int64? RCM_CustGroup_ID { get; set; }  // Null
        /// <summary>
        /// RCM_Account_Field2 and RCM_Account_Display2 form a second pair next to RCM_Account_Field
        /// and RCM_Account_Display; the two pairs are filled and read independently.
        /// </summary>
        [DataMember]
        public string RCM_Account_Field2 { get; set; }
        [DataMember]
        public string RCM_Account_Display2 { get; set; }
        [DataMember]
        public string Created_By { get; set; }
        //}} Rule_Customer_Map
    }

    /// <summary>
    /// Group_id is a non-nullable Int64, so a profile row sent without it arrives with group 0.
    /// </summary>
    [DataContract]
    public class Cust_Account_Profile_data
    {
        [DataMember]
        public string Field_Name { get; set; }
        [DataMember]
        public string Label { get; set; }
        [DataMember]
        public Int64 Group_id { get; set; }
    }

    /// <summary>
    /// Pairs a purpose code with its description, both plain strings.
    /// </summary>
    [DataContract]
    public class Purpose_Code
    {
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public string Description { get; set; }
    }

    /// <summary>
    /// Mirrors Rule_Customer_Map member by member under RCML_ names, adds Audit_ID, and uses
    /// RCML_Inserted_By and RCML_Inserted_at where the map has Created_By. SqlString is the only
    /// member name the two types share, so a map row must be copied into a log row member by
    /// member.
    /// </summary>
    [DataContract]
    public class Rule_Customer_Map_Log
    {
        /// <summary>
        /// Audit_ID and RCML_ID are non-nullable Int64 and read as 0 when they are not sent.
        /// </summary>
        [DataMember]
        public Int64 Audit_ID { get; set; }
        [DataMember]
        public Int64 RCML_ID { get; set; }
        [DataMember]
        public Int64 RCML_Rule_ID { get; set; }
        [DataMember]
        public string RCML_Account_Type { get; set; }
        [DataMember]
        public string RCML_Account_Field { get; set; }
        [DataMember]
        public string RCML_Account_Check { get; set; }
        [DataMember]
        public string RCML_Account_Value { get; set; }
        [DataMember]
        public string RCML_Limit_On { get; set; }
        [DataMember]
        public DateTime RCML_Start_Date { get; set; }
        [DataMember]
        public DateTime RCML_End_Date { get; set; }
        [DataMember]
        public string RCML_Active_YN { get; set; }
        [DataMember]
        public string SqlString { get; set; }
        [DataMember]
        public string RCML_Account_Display { get; set; }
        [DataMember]
        public Int64? RCML_CustGroup_ID { get; set; }
        [DataMember]
        public string RCML_Account_Field2 { get; set; }
        [DataMember]
        public string RCML_Account_Display2 { get; set; }
        [DataMember]
        public string RCML_Inserted_By { get; set; }
        /// <summary>
        /// The element name is exactly RCML_Inserted_at, with a lowercase "at" unlike the
        /// Created_At members elsewhere. Serialized names are case-sensitive, so clients must match
        /// this spelling.
        /// </summary>
        [DataMember]
        public DateTime RCML_Inserted_at { get; set; }

    }
}

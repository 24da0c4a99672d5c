/*
 * Declares a WCF service contract of audit trail report operations, each returning an array of its
 * own data contract type to the caller. Most operations take the same arguments: a filter string,
 * a type string, an entity key, a login string, from and to dates as strings, then bool flags
 * named for date, insert, delete, update-old and update-new. The entity key is Int64 in some
 * operations and string in others, and several operations drop or add arguments, so each signature
 * has to be checked on its own. GetAuditReportList is the one operation with no arguments. Because
 * this interface is the wire contract, renaming a method or parameter, reordering parameters or
 * changing a type changes the messages that existing clients send.
 */
using System;
using System.ServiceModel;
using PelroRio.Services.AuditTrail.DataContract;

namespace PelroRio.Services.AuditTrail.Services
{
    /// <summary>
    ///  This interface defines the functions available in the Audit Trail Service
    /// </summary>
    [ServiceContract]
    public interface IAuditTrailReport
    {

        /// <summary>
        /// The entity is Int64 here. The five trailing bools share one type, so two swapped flags
        /// still compile and silently pass the wrong values.
        /// </summary>
        [OperationContract]
       DC_CommonDataSetup_Rpt[] CommonDataSetup_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// Unlike its neighbours, this operation has no filter argument, so I_Type comes first. The
        /// entity is also taken as a string.
        /// </summary>
        [OperationContract]
        DC_ConfigSettings_Rpt[] ConfigSettings_Rpt(string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                                                 bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);
        /// <summary>
        /// The attribute still applies to the method below it despite the blank line, because an
        /// attribute binds to the next declaration.
        /// </summary>
        [OperationContract]

        DC_CountrySetupMaster_Rpt[] CountrySetupMaster_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
         bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// The entity arrives as a string under the name I_lngEntity, which other operations use
        /// for an Int64. Callers holding a numeric key must convert it to text first.
        /// </summary>
        [OperationContract]
        DC_CustGroupAmendment_Rpt[] CustGroupAmendment_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag,
                                                        bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);
        /// <summary>
        /// The argument order differs from the common shape. strLoginID comes before the Int64
        /// entity, and CustomerID, strBranchName and strAppUser follow the flags, making fourteen
        /// arguments in all.
        /// </summary>
        [OperationContract]
        DC_CustomerDetails_THKCUS_Rpt[] CustomerDetails_THKCUS_Rpt(string filter, string I_Type, string strLoginID, Int64 I_lngEntity, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag, string CustomerID, string strBranchName, string strAppUser);
        [OperationContract]
        DC_CustomerGroupCreation_Rpt[] CustomerGroupCreation_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                           bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// This operation carries seven bools. Actiontype sits between the dates and I_blnDateFlag,
        /// and I_blnUpdate follows I_blnUpdateNewFlag. A positional call copied from another
        /// operation would therefore shift every flag by one and still compile.
        /// </summary>
        [OperationContract]
        DC_CustomerProfile_Rpt[] CustomerProfile_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool Actiontype, bool I_blnDateFlag,
                                                           bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag, bool I_blnUpdate);

        [OperationContract]
        DC_EntityConfigLog_Rpt[] EntityConfigLog_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                        bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// The signature matches CommonDataSetup_Rpt exactly, with an Int64 entity; only the return
        /// type differs.
        /// </summary>
        [OperationContract]
       DC_Exception_Rules_Setup_Rpt[] Exception_Rules_Setup_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// The from and to dates cross the contract as strings, so WCF does no date validation. Any
        /// format rule lives in the implementation.
        /// </summary>
        [OperationContract]
        DC_Holiday_Calender_Rpt[] Holiday_Calender_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Langauge_Master_Setup_Rpt[] Langauge_Master_Setup_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// This operation and the next two share one parameter list with an Int64 entity, so the
        /// same argument-building code fits all three.
        /// </summary>
        [OperationContract]
        DC_Login_Entity_Map_Rpt[] Login_Entity_Map_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
           bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Login_New_Group_Rpt[] Login_New_Group_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
           bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Login_New_User_Rpt[] Login_New_User_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
           bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// The entity is a string here and in the next two operations.
        /// </summary>
        [OperationContract]
        DC_Login_RM_Mapping_Rpt[] Login_RM_Mapping_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag,bool I_blnInsertFlag,
                                                         bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_RM_CustomerGroup_Mapping_Rpt[] RM_CustomerGroup_Mapping_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag,
                                                         bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// Clients call the operation by its method name with the DB_ prefix, not by the name of
        /// its return type.
        /// </summary>
        [OperationContract]
        DC_RM_Group_Details_Rpt[] DB_RM_Group_Details_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag,
                                                          bool I_blnInsertFlag, bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// The return type is DC_LoginRegistration, without the _Rpt suffix. The entity is Int64.
        /// </summary>
        [OperationContract]
        DC_LoginRegistration[] DB_LoginRegistration_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                                                         bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// The entity arrives as I_strEntity, a string, as it also does in DB_EventMaster_Rpt,
        /// DB_Special_Spread_Setup_Rpt and DB_RMDealer_Setup_Rpt.
        /// </summary>
        [OperationContract]
        DC_Entity_Tradable_Pair_Rpt[] DB_Entity_Tradable_Pair_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
            bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
       DC_EventMaster_Rpt[] DB_EventMaster_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Book_Details_Rpt[] Book_Details_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date ,string I_To_Date, bool I_blnDateFlag,bool I_blnInsertFlag,
            bool I_blnDeleteFlag,bool I_blnUpdateOldFlag,bool I_blnUpdateNewFlag);

        /// <summary>
        /// The operation name has no _Rpt suffix and returns DC_Customer_Type_Entity_Mapping.
        /// Otherwise the signature matches the Int64 shape.
        /// </summary>
        [OperationContract]
        DC_Customer_Type_Entity_Mapping[] DB_Customer_Type_Entity_Mapping(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Special_Spread_Setup_Rpt[] DB_Special_Spread_Setup_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
            bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// This operation and the four after it, up to DB_Login_Setup_Rpt, share the Int64-entity
        /// signature and differ only in return type.
        /// </summary>
        [OperationContract]
        DC_Validity_Time_Setup_Rpt[] DB_Validity_Time_Setup_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
            bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_CrossDef_Rpt[] DB_CrossDef_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Maturity_Band_Rpt[] DB_Maturity_Band_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Notional_Band_Rpt[] DB_Notional_Band_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Login_Setup_Rpt[] DB_Login_Setup_Rpt(string filter, string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
             bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// This operation and the next two take the entity as a string named I_lngEntity.
        /// </summary>
        [OperationContract]
        DC_DealerBookMapping_Rpt[] DB_DealerBookMapping_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
          bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Application_Access_Rpt[] DB_Application_Access_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
         bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Asset_Def_Rpt[] DB_Asset_Def_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
         bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// There is no filter argument. The list starts with I_Type and the Int64 entity, ten
        /// arguments in all.
        /// </summary>
        [OperationContract]
        DC_LoginStatusChange_Rpt[] DB_LoginStatusChange_Rpt(string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag, 
        bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// It has the same ten arguments as DB_LoginStatusChange_Rpt and differs only in its return
        /// type.
        /// </summary>
        [OperationContract]
        DC_EntityLanguageMap_Rpt[] DB_EntityLanguageMap_Rpt(string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
               bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);
        /// <summary>
        /// It returns DC_RMDealer_Setup, without the _Rpt suffix, and takes the entity as a string.
        /// </summary>
        [OperationContract]
        DC_RMDealer_Setup[] DB_RMDealer_Setup_Rpt(string filter, string I_Type, string I_strEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
           bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// There is neither a type nor an entity argument, so the login is the second of nine
        /// arguments. A call copied from another operation would put values into the wrong
        /// positions.
        /// </summary>
        [OperationContract]
        DC_Entity_Master_Rpt[] Entity_Master_Rpt(string filter, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                  bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// The entity parameter is named I_Entity here and in Template_Document_Map_Rpt but is
        /// typed Int64 like I_lngEntity. Renaming it would change the message element that clients
        /// send.
        /// </summary>
        [OperationContract]
        DC_Document_Entity_Rpt[] Document_Entity_Rpt(string filter, string I_Type, Int64 I_Entity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_Template_Document_Map_Rpt[] Template_Document_Map_Rpt(string filter, string I_Type, Int64 I_Entity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                         bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// From here through CustomerSSIDefinition_Rpt, every operation takes the entity as a
        /// string.
        /// </summary>
        [OperationContract]
        DC_FinancialAmendment_Rpt[] FinancialAmendment_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                         bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_CustomerEligibilityLog_Rpt[] CustomerEligibilityLog_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                         bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_CustomerProfileSetup_Rpt[] CustomerProfileSetup_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_LoginDefaultSettings_Rpt[] LoginDefaultSettings_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                               bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// Clients call this operation by the method's exact spelling. Changing it to match
        /// DC_NonFinancialDataEdit_Rpt would rename the operation and break existing callers.
        /// </summary>
        [OperationContract]
        DC_NonFinancialDataEdit_Rpt[] NonFinacialDataEdit_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                               bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        [OperationContract]
        DC_CustomerSSIDefinition_Rpt[] CustomerSSIDefinition_Rpt(string filter, string I_Type, string I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag, bool I_blnInsertFlag,
                              bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

        /// <summary>
        /// This is the only operation without arguments, so the contract places no login, entity or
        /// date limits on its result.
        /// </summary>
        [OperationContract]
        DC_AuditReportList[] GetAuditReportList();

        /// <summary>
        /// It takes the same ten arguments as DB_LoginStatusChange_Rpt, with no filter string, and
        /// returns DC_LoginStatusMaster_Rpt.
        /// </summary>
        [OperationContract]
        DC_LoginStatusMaster_Rpt[] DB_LoginStatusMaster_Rpt(string I_Type, Int64 I_lngEntity, string I_strLogin, string I_From_Date, string I_To_Date, bool I_blnDateFlag,
                                                                 bool I_blnInsertFlag,
                                                                bool I_blnDeleteFlag, bool I_blnUpdateOldFlag, bool I_blnUpdateNewFlag);

    }
}

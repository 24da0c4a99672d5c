/*
 * Declares a WCF service contract for personal default settings, login-to-counterparty maps and
 * date arithmetic. Settings deletes, inserts and updates return int, the counterparty map changes
 * return bool, and the date operations return DateTime computed from string inputs. Bulk variants
 * sit beside the single-login forms with slightly different parameter lists.
 */
using PelroRio.DataContracts.Static.LoginDefaultSettings;
using PelroRio.SVCLib.Core.DB;
using System;
using System.ServiceModel;

namespace PelroRio.Services.Static.LoginDefaultSettings
{
    [ServiceContract]
    public interface ILoginDefaultSettings
    {
        [OperationContract]
        bool Get_PersonalSettings_Column_Names();

        [OperationContract]
        LoginIds[] DB_Get_LoginIds(int I_EntityId);

        /// <summary>
        /// The null default applies only to C# callers bound to this interface, and it is not part
        /// of the operation's wire contract.
        /// </summary>
        [OperationContract]
        PersonalSettings[] DB_Set_PersonalSettings(string I_LoginId, string LoginDefaultSettingLoadLRCData = null);

        [OperationContract]
        int DB_Delete_PersonalSettings(PersonalSettingView IUD_PSData, string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser);

        [OperationContract]
        SetData[] DB_Set_Data(string I_TableName, string I_FieldName, DBN dbName, string I_Condition);

        [OperationContract]
        CustomerData[] DB_Set_Customer_Data(DBN dbName, int I_lngEntityId);

        [OperationContract]
        int DB_IsRecordDuplicate(PersonalSettingView I_PSView, long I_lngEntityId);

        [OperationContract]
        int DB_InsertUpdate_Settings(InsertUpdateOptions I_Option, PersonalSettingView I_PSView, string StoreIDFieldsInLRCMappingTables, string LoginDefaultSettingLoadLRCData, string I_PelroRioUser);

        [OperationContract]
        RMName[] DB_Set_RM_Name(string I_FieldName, string I_Condition);

        [OperationContract]
        SetData[] DB_Set_Branch_Name(string I_TableName, string I_FieldName, DBN dbName, string I_Condition);

        [OperationContract]
        CustomerData[] DB_Set_Customer_Name(DBN dbName, int I_lngEntityId, string I_Condition);

        /// <summary>
        /// The start date and all three increments arrive as strings, so callers must send text
        /// that the service side can convert into a date and day counts.
        /// </summary>
        [OperationContract]
        DateTime FunAddDays(string dtStartDate, string dtinc1, string dtinc2, string dtinc3);

        /// <summary>
        /// FunAddWorkingDays and DateAddW share the same shape, a date string and a long count, and
        /// both return DateTime.
        /// </summary>
        [OperationContract]
        DateTime FunAddWorkingDays(string dtStartDate, long d);

        [OperationContract]
        DateTime DateAddW(string TheDate, long Interval);

        [OperationContract]
        bool ValidateMaturity(string MaturityValue);

        [OperationContract]
        ProductAcrynm[] DB_Get_ProductAcrynm(string I_LoginId);

        [OperationContract]
        LoginIds[] DB_Get_LoginIds_Bulk(int I_EntityID);

        /// <summary>
        /// Unlike DB_InsertUpdate_Settings, the bulk form takes no LoginDefaultSettingLoadLRCData
        /// argument.
        /// </summary>
        [OperationContract]
        int DB_InsertUpdate_Settings_Bulk(InsertUpdateOptions I_Option, PersonalSettingView I_PSView, string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser);

        [OperationContract]
        PersonalSettings_Bulk[] DB_Get_DefPersonalSett_Details(string strLoginNamesSel, string StoreIDFieldsInLRCMappingTables);

        [OperationContract]
        int DB_IsRecordDuplicate_Bulk(PersonalSettingView I_PSView);

        [OperationContract]
        int DB_Delete_PersonalSettings_Bulk(string I_LoginName, string I_ObjectName, PersonalSettingView I_PSBULKData, string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser);

        [OperationContract]
        CounterParty[] DB_GetAllActive_Counterparty(int I_EntityId);

        [OperationContract]
        Login_Based_CounterParty[] DB_Get_Cpty_ByLogin(string I_Login);

        /// <summary>
        /// The counterparty id is a short here, while DB_GetAllActive_Counterparty takes the entity
        /// id as an int.
        /// </summary>
        [OperationContract]
        Login_Based_CounterParty[] DB_Get_Login_ByCpty(short I_lngCPTY);

        [OperationContract]
        bool DB_Delete_LoginCptyMap(string I_Login, string strOptYN);

        /// <summary>
        /// Takes the whole map as an array, so one call carries every login-counterparty pair, and
        /// strOptYN is passed here just as it is to DB_Delete_LoginCptyMap.
        /// </summary>
        [OperationContract]
        bool DB_Insert_LoginCptyMap(Login_Counterparty_Map[] IA_LoginCpty, string strOptYN, string I_User);
    }
}

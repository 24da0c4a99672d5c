/*
 * Exposes login default settings, login-to-counterparty mappings and date helpers as a WCF service
 * by forwarding each call to one provider object of the same class name. Table-returning methods
 * map rows into data-contract arrays with ToList and mostly return null for a missing or empty
 * table. Scalar methods return the provider's int, bool or DateTime unchanged. Every method
 * catches any exception and throws a FaultException that carries only the innermost exception's
 * message, so service clients see that text but not the original exception type or stack. Most
 * members are explicit ILoginDefaultSettings implementations.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.NDLib.Core.ExtendedMethods;
using System.Data.Common;
using PelroRio.DataContracts.Static.LoginDefaultSettings;
using PelroRio.SVCLib.Core.DB;
using PelroRio.Services;


/// <summary>
/// Calling static DB method SPs
/// </summary>
namespace PelroRio.Services.Static.LoginDefaultSettings
{
    /// <summary>
    /// The explicit interface implementations below are reachable only through an
    /// ILoginDefaultSettings reference. DB_Delete_PersonalSettings is the exception, because it is
    /// declared public.
    /// </summary>
    public class LoginDefaultSettings : ILoginDefaultSettings
    {
        /// <summary>
        /// This type is fully qualified because the provider class shares this class's name. A
        /// plain LoginDefaultSettings here would resolve to this service class.
        /// </summary>
        PelroRio.Services.Static.LoginDefault_Settings.DB_Provider.LoginDefaultSettings oDB;
        public LoginDefaultSettings()
        {
            // One provider is created per service instance and is used by every method below.
            oDB = new PelroRio.Services.Static.LoginDefault_Settings.DB_Provider.LoginDefaultSettings();
        }
        

        #region Method Calling SP's Returns Data Table

        /// <summary>
        /// Returns the provider's boolean as-is; the column check itself happens in the provider.
        /// </summary>
        bool ILoginDefaultSettings.Get_PersonalSettings_Column_Names()
        {
            try
            {
                return oDB.Get_PersonalSettings_Column_Names();
            }
            catch (Exception excp)
            {
                // GetBaseException follows InnerException down to the innermost cause. If a
                // database error is wrapped in an outer exception, the client therefore receives
                // the database error's message, not the wrapper's.
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        LoginIds[] ILoginDefaultSettings.DB_Get_LoginIds(int I_EntityId)
        {
            DataTable dtLogin = null;
            try
            {
                // The second provider argument is always null here, and callers of this method
                // have no way to supply it.
                dtLogin = oDB.DB_Get_LoginIds(I_EntityId, null);

                if (dtLogin != null)
                {
                    if (dtLogin.Rows.Count > 0)
                        return dtLogin.ToList<LoginIds>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        /// <summary>
        /// Returns the personal-settings rows the provider produces for I_LoginId.
        /// LoginDefaultSettingLoadLRCData is forwarded unchanged.
        /// </summary>
        PersonalSettings[] ILoginDefaultSettings.DB_Set_PersonalSettings(string I_LoginId, string LoginDefaultSettingLoadLRCData)
        {
            DataTable dtPersonal_Setting = null;

            try
            {
                 dtPersonal_Setting = oDB.DB_Set_PersonalSettings(I_LoginId,LoginDefaultSettingLoadLRCData);

                // There is no row-count check, so a table with no rows is still mapped instead of
                // being turned into null as in the other reads.
                if (dtPersonal_Setting != null)
                {
                    return dtPersonal_Setting.ToList<PersonalSettings>().ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }


        /// <summary>
        /// Table name, field name and condition arrive as strings, and dbName selects the database.
        /// All four go to the provider unchecked.
        /// </summary>
        SetData[] ILoginDefaultSettings.DB_Set_Data(string I_TableName, string I_FieldName, DBN dbName, string I_Condition)
        {

            DataTable dtLoginIds = null;

            try
            {
                dtLoginIds = oDB.DB_Set_Data(I_TableName, I_FieldName, dbName, I_Condition);

                if (dtLoginIds != null)
                {
                    if (dtLoginIds.Rows.Count > 0)
                        return dtLoginIds.ToList<SetData>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        /// <summary>
        /// The entity ID and database choice are forwarded unchanged, and the null-on-empty rule
        /// applies.
        /// </summary>
        CustomerData[] ILoginDefaultSettings.DB_Set_Customer_Data(DBN dbName, int I_lngEntityId)
        {
            DataTable dtCustomer = null;
            try
            {
                dtCustomer = oDB.DB_Set_Customer_Data(dbName, I_lngEntityId);

                if (dtCustomer != null)
                {
                    if (dtCustomer.Rows.Count > 0)
                        return dtCustomer.ToList<CustomerData>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }
        
        /// <summary>
        /// The int comes straight from the provider, which decides whether it is a count or a flag.
        /// </summary>
        int ILoginDefaultSettings.DB_IsRecordDuplicate(PersonalSettingView I_PSView, long I_lngEntityId)
        {          
            try
            {
                return oDB.DB_IsRecordDuplicate(I_PSView, I_lngEntityId);                
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        int ILoginDefaultSettings.DB_InsertUpdate_Settings(InsertUpdateOptions I_Option, PersonalSettingView I_PSView, string StoreIDFieldsInLRCMappingTables, string LoginDefaultSettingLoadLRCData, string I_PelroRioUser)
        {
            // intR starts at 0 but is overwritten by the provider result before the return. An
            // exception skips the return and becomes a FaultException, so the 0 is never returned.
            int intR = 0;
            try
            {
                // Both LRC-related strings and the acting user are forwarded, so the provider
                // receives all of them in one call.
                intR = oDB.DB_InsertUpdate_Settings(I_Option, I_PSView, StoreIDFieldsInLRCMappingTables, LoginDefaultSettingLoadLRCData,I_PelroRioUser);
                return intR;
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }
        
       //==============================================================================================
        // BELOW CODES ARE USED FOR BULK LOGIN DEFAULT TASKS
        //==============================================================================================

        /// <summary>
        /// To get Relationship Manager Name
        /// </summary>
        /// <param name="I_FieldName">Search in this colum</param>
        /// <param name="I_Condition">condition of  value to  search</param>
        /// <returns>PelroRio user login names</returns>
        RMName[] ILoginDefaultSettings.DB_Set_RM_Name(string I_FieldName, string I_Condition)
        {
            DataTable dtRMName = null;

            try
            {
                // Null and zero-row tables both become null, so a condition that matches nothing
                // reaches the client as null.
                dtRMName = oDB.DB_Set_RM_Name(I_FieldName, I_Condition);

                if (dtRMName != null)
                {
                    if (dtRMName.Rows.Count > 0)
                        return dtRMName.ToList<RMName>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }
        /// <summary>
        /// To get Branch Name
        /// </summary>
        /// <param name="I_TableName"></param>
        /// <param name="I_FieldName"></param>
        /// <param name="dbName"></param>
        /// <param name="I_Condition"></param>
        /// <returns>List of values in Database</returns>
        SetData[] ILoginDefaultSettings.DB_Set_Branch_Name(string I_TableName, string I_FieldName, DBN dbName, string I_Condition)
        {
            DataTable dtBranch = null;

            try
            {
                // Maps into the same SetData contract as DB_Set_Data, so clients can handle branch
                // names and generic lookups alike.
                dtBranch = oDB.DB_Set_Branch_Name(I_TableName, I_FieldName, dbName, I_Condition);

                if (dtBranch != null)
                {
                    if (dtBranch.Rows.Count > 0)
                        return dtBranch.ToList<SetData>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }


        /// <summary>
        /// Get Customer Name
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="I_lngEntityId"></param>
        /// <param name="I_Condition">condition of  value to  search</param>
        /// <returns></returns>
        CustomerData[] ILoginDefaultSettings.DB_Set_Customer_Name(DBN dbName, int I_lngEntityId, string I_Condition)
        {
            DataTable dtCustomer = null;
            try
            {
                // Unlike DB_Set_Customer_Data, this call adds an I_Condition string that is passed
                // on to narrow the customer rows.
                dtCustomer = oDB.DB_Set_Customer_Name(dbName, I_lngEntityId, I_Condition);

                if (dtCustomer != null)
                {
                    if (dtCustomer.Rows.Count > 0)
                        return dtCustomer.ToList<CustomerData>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }
    
        #endregion


        #region Method Calling SP's Returns String FOR DATE ADD
        /// <summary>
        /// All four arguments are strings and are passed on unparsed. Any provider exception
        /// reaches the client as a FaultException with the innermost message.
        /// </summary>
        DateTime ILoginDefaultSettings.FunAddDays(string dtStartDate, string dtinc1, string dtinc2, string dtinc3)
        {
            DateTime dttDateAdd;
		    try
            {
		        dttDateAdd = oDB.FunAddDays(dtStartDate, dtinc1, dtinc2, dtinc3);

		        return dttDateAdd;
		    }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
		}

        /// <summary>
        /// d is a long count that goes straight to the provider along with the start-date string.
        /// </summary>
        DateTime ILoginDefaultSettings.FunAddWorkingDays(string dtStartDate, long d)
        {
            DateTime dtRetVal;
		    try
            {
		        dtRetVal = oDB.FunAddWorkingDays(dtStartDate, d);
		        return dtRetVal;
		    }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
		}

        /// <summary>
        /// Takes the date as a string and a long Interval, and returns the provider's DateTime
        /// unchanged.
        /// </summary>
        DateTime ILoginDefaultSettings.DateAddW(string TheDate, long Interval)
        {
            DateTime tempDate;
		    try
            {
		        tempDate = oDB.DateAddW(TheDate, Interval);
		        return tempDate;
		    }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
		}

		/// <summary>
		/// MaturityValue is checked only by the provider, and the bool is passed back without
		/// change.
		/// </summary>
		bool ILoginDefaultSettings.ValidateMaturity(string MaturityValue)
        {
            bool boolT;
		    try
            {
		        boolT = oDB.ValidateMaturity(MaturityValue);
                return boolT;

		    }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
		}
        #endregion

        #region Personal Settings (Cash UI)
        /// <summary>
        /// Declared public rather than as an explicit interface member, so it can be called
        /// directly on this class as well as through the interface.
        /// </summary>
        public int DB_Delete_PersonalSettings(PersonalSettingView IUD_PSData, string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser)
        {
            try
            {
                return oDB.DB_Delete_PersonalSettings(IUD_PSData, StoreIDFieldsInLRCMappingTables, I_PelroRioUser);
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }
        #endregion

        #region Personal Settings For Bulk (MM UI)

        /// <summary>
        /// ODB_Get_ProductAcrynm UI should get the Login and Produtc Acrynym
        /// </summary>
        /// <param name="I_LoginId"></param>
        /// <returns></returns>
        ProductAcrynm[] ILoginDefaultSettings.DB_Get_ProductAcrynm(string I_LoginId)
        {
            DataTable dtProdAcrynm = null;
            try
            {
                // Product acronyms are requested for a single login and mapped with the
                // null-on-empty rule.
                dtProdAcrynm = oDB.DB_Get_ProductAcrynm(I_LoginId);

                if (dtProdAcrynm != null)
                {
                    if (dtProdAcrynm.Rows.Count > 0)
                        return dtProdAcrynm.ToList<ProductAcrynm>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }


        /// <summary>
        /// Get Login Names and Login Ids based on the Entity ID
        /// </summary>
        /// <param name="I_EntityID"></param>
        /// <returns></returns>
        LoginIds[] ILoginDefaultSettings.DB_Get_LoginIds_Bulk(int I_EntityID)
        {
            DataTable dtLogin = null;
            try
            {
                // Bulk variant of DB_Get_LoginIds: it calls a separate provider method with only
                // the entity ID, without the extra null argument.
                dtLogin = oDB.DB_Get_LoginIds_Bulk(I_EntityID);

                if (dtLogin != null)
                {
                    if (dtLogin.Rows.Count > 0)
                        return dtLogin.ToList<LoginIds>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }


   
        /// <summary>
        /// Same as DB_InsertUpdate_Settings but without the LoginDefaultSettingLoadLRCData
        /// argument. The provider's int is returned in the same way.
        /// </summary>
        int ILoginDefaultSettings.DB_InsertUpdate_Settings_Bulk(InsertUpdateOptions I_Option, PersonalSettingView I_PSView, string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser)
        {
            int intR = 0;
            try
            {
                intR = oDB.DB_InsertUpdate_Settings_Bulk(I_Option, I_PSView, StoreIDFieldsInLRCMappingTables, I_PelroRioUser);
                return intR;
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }


        /// <summary>
        /// Get Login Default assigned and stored in the Personal Settings table in the current database
        /// </summary>
        /// <param name="strLoginNamesSel"></param>
        /// <param name="StoreIDFieldsInLRCMappingTables"></param>
        /// <returns></returns>
        PersonalSettings_Bulk[] ILoginDefaultSettings.DB_Get_DefPersonalSett_Details(string strLoginNamesSel, string StoreIDFieldsInLRCMappingTables)
        {
            DataTable dtPersonal_Setting = null;
            try
            {
                // strLoginNamesSel is forwarded as one string, so selecting several logins depends
                // on the format the provider accepts.
                dtPersonal_Setting = oDB.DB_Get_DefPersonalSett_Details(strLoginNamesSel, StoreIDFieldsInLRCMappingTables);

                if (dtPersonal_Setting != null)
                {
                    if (dtPersonal_Setting.Rows.Count > 0)
                        return dtPersonal_Setting.ToList<PersonalSettings_Bulk>().ToArray();
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        /// <summary>
        /// Unlike DB_IsRecordDuplicate, no entity ID is passed; only the view goes to the provider.
        /// </summary>
        int ILoginDefaultSettings.DB_IsRecordDuplicate_Bulk(PersonalSettingView I_PSView)
        {
            try
            {
                return oDB.DB_IsRecordDuplicate_Bulk(I_PSView);
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        #endregion

        #region Personal Settings For Bulk (MM UI)
        /// <summary>
        /// The login name, object name, bulk view, LRC option and user all go to the provider in
        /// one call, and its int result is returned unchanged.
        /// </summary>
        int ILoginDefaultSettings.DB_Delete_PersonalSettings_Bulk(string I_LoginName, string I_ObjectName, PersonalSettingView I_PSBULKData, string StoreIDFieldsInLRCMappingTables, string I_PelroRioUser)
        {
            try
            {
                return oDB.DB_Delete_PersonalSettings_Bulk(I_LoginName, I_ObjectName, I_PSBULKData, StoreIDFieldsInLRCMappingTables, I_PelroRioUser);
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }
        #endregion

        //////////////////////////////////////////////////////////////////////////
        //      COUNTER PARTY LOGIN MAP
        /////////////////////////////////////////////////////////////////////////
        CounterParty[] ILoginDefaultSettings.DB_GetAllActive_Counterparty(int I_EntityID)
        {
            try
            {
                // The table is mapped with no null or row-count check, so an empty table is not
                // turned into null as in the methods above. Any failure during mapping is also
                // converted into a FaultException.
                return oDB.DB_GetAllActive_Counterparty(I_EntityID).ToList<CounterParty>().ToArray();
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        Login_Based_CounterParty[] ILoginDefaultSettings.DB_Get_Cpty_ByLogin(string I_Login)
        {
            try
            {
                // Same direct mapping as the counterparty list, here filtered by login.
                return oDB.DB_Get_Cpty_ByLogin(I_Login).ToList<Login_Based_CounterParty>().ToArray();
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        /// <summary>
        /// I_lngCPTY is an Int16, so only counterparty IDs from -32768 to 32767 can be passed.
        /// </summary>
        Login_Based_CounterParty[] ILoginDefaultSettings.DB_Get_Login_ByCpty(Int16 I_lngCPTY)
        {
            try
            {
                return oDB.DB_Get_Login_ByCpty(I_lngCPTY).ToList<Login_Based_CounterParty>().ToArray();
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        bool ILoginDefaultSettings.DB_Delete_LoginCptyMap(string I_Login, string strOptYN)
        {
            try
            {
                // strOptYN is forwarded unchanged with the login, and the provider's bool is
                // returned as-is.
                return oDB.DB_Delete_LoginCptyMap(I_Login, strOptYN);
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }

        bool ILoginDefaultSettings.DB_Insert_LoginCptyMap(Login_Counterparty_Map[] IA_LoginCpty, string strOptYN, string I_User)
        {
            try
            {
                // The whole mapping array, strOptYN and I_User go to the provider in one call. One
                // bool is returned for the batch.
                return oDB.DB_Insert_LoginCptyMap(IA_LoginCpty, strOptYN, I_User);
            }
            catch (Exception excp)
            {
                FaultException exception = new FaultException(excp.GetBaseException().Message);
                throw exception;
            }
        }
        
    }

}

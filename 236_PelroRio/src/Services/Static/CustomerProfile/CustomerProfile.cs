/*
 * Serves customer-profile lookups and account-holder updates for the ICustomerProfile contract by
 * forwarding every call to one DB_CustomerProfile instance created in the constructor. Most read
 * methods follow the same path: the provider returns a DataTable, a null or zero-row table becomes
 * a null result, and any other table is turned into a typed array through the imported ToList
 * extension and LINQ ToArray. Write and check methods hand the provider's bool or response object
 * straight back. Most methods catch any exception and throw a new plain Exception carrying only
 * the innermost exception's message, while a few rethrow the caught exception itself.
 */
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using PelroRio.Services.Static.CustomerProfile.DB_Provider;

using PelroRio.DataContracts.Static.CustomerProfile;
using System.Data.SqlClient;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.SVCLib.Core.DB;

namespace PelroRio.Services.Static.CustomerProfile
{
    /// <summary>
    /// The only state is the provider field, so the public methods can be called in any order and
    /// none relies on the result of another.
    /// </summary>
    public class CustomerProfile : ICustomerProfile
    {
        /// <summary>
        /// This one data-access provider is shared by every method. It is assigned only in the
        /// constructor, so each method assumes it is already set.
        /// </summary>
        DB_CustomerProfile ObjDBCustomerProfile;
        public CustomerProfile()
        {
            // Building the provider here gives one provider per service object. How long that
            // object lives is decided by whoever constructs or hosts the class, not by this code.
            ObjDBCustomerProfile = new DB_CustomerProfile();
        }

        #region DB_Get_Country_Names
        /// <summary>
        /// Returns the country-name rows as an array, or null when there are none. Callers must
        /// check for null rather than test for an empty array.
        /// </summary>
        public DC_CountryNames[] DB_Get_Country_Names()
        {
            DataTable dTable = null;

            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Country_Names();

                // A null table and an empty table lead to the same null result. For example, 0
                // rows gives null, while 5 rows give a 5-element array.
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        // ToList is the extension from the ExtendedMethods namespace and turns the
                        // table into a sequence of DC_CountryNames. ToArray then copies that
                        // sequence into the array the contract returns.
                        return dTable.ToList<DC_CountryNames>().ToArray<DC_CountryNames>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                // GetBaseException follows InnerException down to the innermost exception. So if
                // an outer exception wraps an SqlException, the caller gets a plain Exception
                // holding the SqlException's message. The original type and inner chain are not
                // carried into the new exception.
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_CommonDataValues
        /// <summary>
        /// strDataType is forwarded unchanged. Which rows it selects is decided entirely by the
        /// provider, and an unknown type simply ends as null if no rows come back.
        /// </summary>
        public DC_Get_CommonDataValues[] DB_Get_CommonDataValues(string strDataType)
        {
            DataTable dTable = null;
            try
            {
                // The provider call is inside the try, so a connection or query failure is caught
                // below and reduced to its innermost message.
                dTable = ObjDBCustomerProfile.DB_Get_CommonDataValues(strDataType);

                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_CommonDataValues>().ToArray<DC_Get_CommonDataValues>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Allocation_code
        /// <summary>
        /// Both filters go to the provider exactly as given. Nothing here trims them or checks them
        /// for null, so a null Industry or RMofficer reaches the provider as null.
        /// </summary>
        public DC_Allocation_code[] DB_Get_Allocation_code(string Industry, string RMofficer)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Allocation_code(Industry, RMofficer);

                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Allocation_code>().ToArray<DC_Allocation_code>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Common_Data_Education_level
        /// <summary>
        /// Takes no filter, so whatever the provider's query returns is mapped in full. The only
        /// outcomes are null for no rows or an array with one element per row.
        /// </summary>
        public DC_Get_Common_Data_Education_level[] DB_Get_Common_Data_Education_level()
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Common_Data_Education_level();

                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Common_Data_Education_level>().ToArray<DC_Get_Common_Data_Education_level>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Read_Document_Types
        /// <summary>
        /// The entity id arrives as a string here, while several other methods take a long. It is
        /// passed on without parsing, so this layer does not reject a non-numeric value.
        /// </summary>
        public DC_Read_Document_Types[] DB_Read_Document_Types(string I_lngEntityId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Read_Document_Types(I_lngEntityId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Read_Document_Types>().ToArray<DC_Read_Document_Types>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Common_Data
        /// <summary>
        /// I_strWhereCond is handed to the provider as raw text. Whatever condition it holds is
        /// applied there, and this method does not inspect its content.
        /// </summary>
        public DC_Get_Common_Data[] DB_Get_Common_Data(string I_strWhereCond)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Common_Data(I_strWhereCond);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Common_Data>().ToArray<DC_Get_Common_Data>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_Common_Data_Map
        /// <summary>
        /// Has the same shape and the same DC_Get_Common_Data result type as DB_Get_Common_Data,
        /// but reads through the provider's DB_Get_Common_Data_Map. Both results can therefore be
        /// fed to code that expects DC_Get_Common_Data[].
        /// </summary>
        public DC_Get_Common_Data[] DB_Get_Common_Data_Map(string I_strWhereCond)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Common_Data_Map(I_strWhereCond);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Common_Data>().ToArray<DC_Get_Common_Data>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_Relationship_Pkg_Code
        /// <summary>
        /// The entity id is a long and is passed straight through. A zero or negative id is not
        /// screened here and simply yields null if the provider finds no rows.
        /// </summary>
        public DC_Get_Relationship_Pkg_Code[] Get_Relationship_Pkg_Code(long I_lngEntityId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.Get_Relationship_Pkg_Code(I_lngEntityId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Relationship_Pkg_Code>().ToArray<DC_Get_Relationship_Pkg_Code>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Customer_Segment_Indicator
        /// <summary>
        /// The public name lacks the DB_ prefix used elsewhere, but the flow is the same. The
        /// provider's table becomes a DC_Get_Customer_Segment_Indicator array, or null when it is
        /// missing or empty.
        /// </summary>
        public DC_Get_Customer_Segment_Indicator[] Get_Customer_Segment_Indicator(long I_lngEntityId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.Get_Customer_Segment_Indicator(I_lngEntityId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Customer_Segment_Indicator>().ToArray<DC_Get_Customer_Segment_Indicator>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_State_Details
        /// <summary>
        /// Reads state details for one entity id. As in the other readers, two rows give a
        /// two-element array and no rows give null.
        /// </summary>
        public DC_Get_State_Details[] DB_Get_State_Details(long I_lngEntityId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_State_Details(I_lngEntityId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_State_Details>().ToArray<DC_Get_State_Details>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_AH_Names
        /// <summary>
        /// The public name drops the DB_ prefix, but the call goes to the provider's
        /// DB_Get_AH_Names.
        /// </summary>
        public DC_Get_AH_Names[] Get_AH_Names(long I_lngEntityId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_AH_Names(I_lngEntityId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_AH_Names>().ToArray<DC_Get_AH_Names>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_AH_Details
        /// <summary>
        /// All five filters, including the free-text I_strWhereClause, are forwarded in the same
        /// order the provider's DB_Get_AH_Details expects. Swapping any two string arguments would
        /// still compile, so the order matters.
        /// </summary>
        public DC_Get_AH_Details[] Get_AH_Details(string I_strAHId, string I_strDocType, string I_strDocId, long I_lngEntityId, string I_strWhereClause)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_AH_Details(I_strAHId, I_strDocType, I_strDocId, I_lngEntityId, I_strWhereClause);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_AH_Details>().ToArray<DC_Get_AH_Details>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_Country_Details
        /// <summary>
        /// Country code and name are both forwarded. Whether one, both or neither must be filled in
        /// is up to the provider, since nothing here checks them.
        /// </summary>
        public DC_Get_Country_Details[] DB_Get_Country_Details(string I_strCountryCode, string I_strCountryName)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Country_Details(I_strCountryCode, I_strCountryName);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Country_Details>().ToArray<DC_Get_Country_Details>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region IsValueExist
        /// <summary>
        /// Returns the provider's bool directly. Unlike the array readers there is no null mapping
        /// here, only the exception wrapping. Table, field and condition names are passed through
        /// as plain strings.
        /// </summary>
        public bool IsValueExist(DBN I_DBName, string I_strTableName, String I_strFieldName, string I_strFieldValue, string I_strWhereCond)
        {
            try
            {
                return ObjDBCustomerProfile.IsValueExist(I_DBName, I_strTableName, I_strFieldName, I_strFieldValue, I_strWhereCond);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_ParentCompanyName
        /// <summary>
        /// This is the only reader here that takes the account-holder id as an int. Other methods
        /// carry ids as long or string, so callers holding a long id must narrow it before calling.
        /// </summary>
        public DC_Get_ParentCompanyName[] DB_Get_ParentCompanyName(int Ahid)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_ParentCompanyName(Ahid);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_ParentCompanyName>().ToArray<DC_Get_ParentCompanyName>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_ScheduleCode
        /// <summary>
        /// Maps schedule-code rows for the entity into DC_Get_ScheduleCode, returning null rather
        /// than an empty array when nothing matches.
        /// </summary>
        public DC_Get_ScheduleCode[] DB_Get_ScheduleCode(long I_lngEntityId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_ScheduleCode(I_lngEntityId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_ScheduleCode>().ToArray<DC_Get_ScheduleCode>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Counterparty_Codes
        /// <summary>
        /// Counterparty codes for one entity follow the standard path: provider table, then a null
        /// or zero-row check, then a typed array.
        /// </summary>
        public DC_Get_Counterparty_Codes[] DB_Get_Counterparty_Codes(long I_lngEntityId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Counterparty_Codes(I_lngEntityId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Counterparty_Codes>().ToArray<DC_Get_Counterparty_Codes>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_salutation_Data
        /// <summary>
        /// Unlike the other readers, this one has no null or row-count check. The provider's table
        /// goes straight into the ToList extension, so an empty table yields whatever that
        /// extension produces for no rows instead of a forced null.
        /// </summary>
        public DC_GeT_salutation_Data[] DB_GeT_salutation_Data(long I_lngEntityId)
        {
            try
            {
                // ToList and ToArray run on the provider's result in one expression. Any exception
                // they raise is wrapped by the catch below, just like a provider failure.
                return ObjDBCustomerProfile.DB_GeT_salutation_Data(I_lngEntityId).ToList<DC_GeT_salutation_Data>().ToArray<DC_GeT_salutation_Data>();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion
        
        #region DB_Get_Profile_Optional_field_Details
        /// <summary>
        /// The account-holder id is a string here. It is forwarded without conversion to fetch that
        /// holder's optional-field rows.
        /// </summary>
        public DC_Get_Profile_Optional_field_Details[] DB_Get_Profile_Optional_field_Details(string I_strAHId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Profile_Optional_field_Details(I_strAHId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Profile_Optional_field_Details>().ToArray<DC_Get_Profile_Optional_field_Details>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Insert_Edit_AH
        /// <summary>
        /// Insert and edit share this one entry point. I_strInsertUpdateMode is forwarded to tell
        /// the provider which to do. The licensee, login id, server date and IP address are also
        /// forwarded as strings, unchanged.
        /// </summary>
        public InsertEditAHResponse DB_Insert_Edit_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, string I_strInsertUpdateMode, string I_strLicensee, string LoginID, string Global_Server_Date, string IPAddress)
        {
            try
            {
                // The InsertEditAHResponse comes back untouched. Only a failure is altered, into a
                // plain Exception with the innermost message.
                return ObjDBCustomerProfile.DB_Insert_Edit_AH(I_udt_AH, udtAccountHolderMandatoryFields, I_strInsertUpdateMode, I_strLicensee, LoginID, Global_Server_Date, IPAddress);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region Get_Account_Names
        /// <summary>
        /// Reads account names for one account holder, whose id is a long. The usual rule applies:
        /// null for a missing or empty table, otherwise one element per row.
        /// </summary>
        public DC_Get_Account_Names[] DB_Get_Account_Names(long I_lng_AH_ID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Account_Names(I_lng_AH_ID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Account_Names>().ToArray<DC_Get_Account_Names>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        /// <summary>
        /// Uses the same DC_Get_Account_Names type as DB_Get_Account_Names but calls the provider's
        /// DB_Get_Account_NamesALL. Callers cannot tell the two results apart by type alone.
        /// </summary>
        public DC_Get_Account_Names[] DB_Get_Account_NamesALL(long I_lng_AH_ID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Account_NamesALL(I_lng_AH_ID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Account_Names>().ToArray<DC_Get_Account_Names>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }


        #region ICustomerProfile Members
        #region DB_DeActivate_AH
        /// <summary>
        /// This is an explicit interface implementation, so it can be called only through an
        /// ICustomerProfile reference, not on a CustomerProfile variable. The activation flag,
        /// auto-export setting, entity id, user and IP address all go to the provider as given, and
        /// its bool is returned.
        /// </summary>
        bool ICustomerProfile.DB_DeActivate_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, int I_intActivation_Flag, string I_strAutoExportAccountHolders, long I_EntityId,string UserID,string IPAddress)
        {
            try
            {
                return ObjDBCustomerProfile.DB_DeActivate_AH(I_udt_AH, udtAccountHolderMandatoryFields, I_intActivation_Flag, I_strAutoExportAccountHolders, I_EntityId,UserID,IPAddress);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion
        #endregion

        #region ICustomerProfile Members
        #region DB_Insert_UpdateUdf
        /// <summary>
        /// This is also an explicit ICustomerProfile implementation, reachable only through the
        /// interface. The DC_UDFDetails object is handed over whole, and the provider's success
        /// flag is returned.
        /// </summary>
        bool ICustomerProfile.DB_Insert_UpdateUdf(DC_UDFDetails UdfDetails)
        {
            try
            {
                return ObjDBCustomerProfile.DB_Insert_UpdateUdf(UdfDetails);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion
        #endregion

        #region Get_UdfSerialNo
        /// <summary>
        /// Takes the same DC_UDFDetails type that DB_Insert_UpdateUdf writes, but reads serial
        /// numbers through the provider's DB_Get_UdfSerialNo. No rows gives null.
        /// </summary>
        public DC_UDFSerialNo[] Get_UdfSerialNo(DC_UDFDetails UdfDetails)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_UdfSerialNo(UdfDetails);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_UDFSerialNo>().ToArray<DC_UDFSerialNo>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Verify_AH
        /// <summary>
        /// Returns the provider's verification result directly. This method adds nothing except
        /// turning any failure into a plain Exception with the innermost message.
        /// </summary>
        public bool DB_Verify_AH(Account_Holder I_udt_AH, Account_Holder_Mandatory_Fields udtAccountHolderMandatoryFields, long I_EntityId, string UserID, string IPAddress)
        {
            try
            {
                return ObjDBCustomerProfile.DB_Verify_AH(I_udt_AH, udtAccountHolderMandatoryFields, I_EntityId, UserID, IPAddress);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Read_Parent_Bank_Name_AC
        /// <summary>
        /// Takes a customer id as a long and maps the parent-bank rows into
        /// DC_Read_Parent_Bank_Name_AC.
        /// </summary>
        public DC_Read_Parent_Bank_Name_AC[] DB_Read_Parent_Bank_Name_AC(long I_lngCustomerId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Read_Parent_Bank_Name_AC(I_lngCustomerId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Read_Parent_Bank_Name_AC>().ToArray<DC_Read_Parent_Bank_Name_AC>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Credit_Officer
        /// <summary>
        /// AllocCode is forwarded to the provider's DB_Get_Credit_Officer. If nothing matches the
        /// code, the result is null.
        /// </summary>
        public DC_Get_Credit_Officer[] DB_Get_Credit_Officer(string AllocCode)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Credit_Officer(AllocCode);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Credit_Officer>().ToArray<DC_Get_Credit_Officer>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Industry_Code
        /// <summary>
        /// Takes the same AllocCode input as DB_Get_Credit_Officer but calls DB_Get_Industry_Code
        /// and maps the rows to a different contract type.
        /// </summary>
        public DC_Get_Industry_Code[] DB_Get_Industry_Code(string AllocCode)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Industry_Code(AllocCode);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Industry_Code>().ToArray<DC_Get_Industry_Code>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_UDF_TemplateData
        /// <summary>
        /// strCust is passed through unchanged to select template rows. The result is null or a
        /// DC_UDF_Template array.
        /// </summary>
        public DC_UDF_Template[] DB_Get_UDF_TemplateData(string strCust)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_UDF_TemplateData(strCust);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_UDF_Template>().ToArray<DC_UDF_Template>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_UDF_SchemeCode
        /// <summary>
        /// strCust and EntityID both reach the provider as strings. The entity id is not parsed
        /// here.
        /// </summary>
        public DC_UDF_SchemeCode[] DB_Get_UDF_SchemeCode(string strCust, string EntityID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_UDF_SchemeCode(strCust, EntityID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_UDF_SchemeCode>().ToArray<DC_UDF_SchemeCode>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Account_Holder_Definition_Details
        /// <summary>
        /// Maps account-holder definition rows for the given entity into
        /// DC_Get_Account_Holder_Definition_Details, with null standing for no rows.
        /// </summary>
        public DC_Get_Account_Holder_Definition_Details[] DB_Get_Account_Holder_Definition_Details(string EntityID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Account_Holder_Definition_Details(EntityID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Account_Holder_Definition_Details>().ToArray<DC_Get_Account_Holder_Definition_Details>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_ResidentYN
        /// <summary>
        /// The public name drops the DB_ prefix. Rows from the provider's DB_Get_ResidentYN become
        /// ResidentYNForAccountHolder elements.
        /// </summary>
        public ResidentYNForAccountHolder[] Get_ResidentYN(string EntityID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_ResidentYN(EntityID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<ResidentYNForAccountHolder>().ToArray<ResidentYNForAccountHolder>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Set_Customer_ApprovedRejected
        /// <summary>
        /// Here the caught exception is rethrown itself rather than replaced. The caller therefore
        /// sees the original exception type and message instead of the plain Exception most other
        /// methods produce.
        /// </summary>
        public bool DB_Set_Customer_ApprovedRejected(string sStatus, string AH_Id, string Remarks,string LoginUser)
        {
            try
            {
                return ObjDBCustomerProfile.DB_Set_Customer_ApprovedRejected(sStatus, AH_Id, Remarks,LoginUser);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_Set_Customer_Deactivated
        /// <summary>
        /// The status, id, remarks and user go to the provider unchanged. Any exception reaches the
        /// caller with its original type, because the catch rethrows the same object.
        /// </summary>
        public bool DB_Set_Customer_Deactivated(string sActiveStatus, string AH_Id, string Remarks,string AppUser)
        {
            try
            {
                return ObjDBCustomerProfile.DB_Set_Customer_Deactivated(sActiveStatus, AH_Id, Remarks,AppUser);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_Set_Gender
        /// <summary>
        /// The CIF number and gender code are forwarded as strings, and the provider's bool is
        /// returned. This method does not check the values.
        /// </summary>
        public bool DB_Set_Gender(string Str_AH_CIF_No, string Str_AH_Gender)
        {
            try
            {
                return ObjDBCustomerProfile.DB_Set_Gender(Str_AH_CIF_No, Str_AH_Gender);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_Get_Customer_Data_From_IPQ
        /// <summary>
        /// Besides the CIF number, the caller supplies a stored-procedure name plus link server and
        /// database names. All of these are passed to the provider as given, and the rows come back
        /// in the same DC_Get_AH_Details shape as Get_AH_Details.
        /// </summary>
        public DC_Get_AH_Details[] DB_Get_Customer_Data_From_IPQ(string CIFNo, string sp_Get_Customer_Details_From_IPQ, string LinkServerName, string LinkDatabaseName, string EntityId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Customer_Data_From_IPQ(CIFNo, sp_Get_Customer_Details_From_IPQ, LinkServerName, LinkDatabaseName, EntityId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_AH_Details>().ToArray<DC_Get_AH_Details>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Account_Holder_By_Id
        /// <summary>
        /// I_Mode is forwarded with the document type, id, CIF number and entity id. How the mode
        /// picks among these lookups is decided by the provider. The result uses the
        /// DC_Get_AH_Details type.
        /// </summary>
        public DC_Get_AH_Details[] DB_Get_Account_Holder_By_Id(string I_Mode, string I_AH_Doc_Type_Id, string I_AH_Id, string I_CIFNo, string I_EntityId)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Account_Holder_By_Id(I_Mode, I_AH_Doc_Type_Id, I_AH_Id, I_CIFNo, I_EntityId);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_AH_Details>().ToArray<DC_Get_AH_Details>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Customer_Id_Doc_Type
        /// <summary>
        /// Maps identity-document type rows for the entity into Customer_Id_Doc_Type, returning
        /// null for no rows.
        /// </summary>
        public Customer_Id_Doc_Type[] DB_Get_Customer_Id_Doc_Type(string EntityID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Customer_Id_Doc_Type(EntityID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<Customer_Id_Doc_Type>().ToArray<Customer_Id_Doc_Type>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Industry_RMOfficer_Name
        /// <summary>
        /// AllocCode and EntityID are forwarded in that order to the provider's
        /// DB_Get_Industry_RMOfficer_Name.
        /// </summary>
        public DC_Get_Industry_RMOfficer_Name[] Get_Industry_RMOfficer_Name(string AllocCode,string EntityID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Industry_RMOfficer_Name(AllocCode,EntityID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Industry_RMOfficer_Name>().ToArray<DC_Get_Industry_RMOfficer_Name>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Category
        /// <summary>
        /// Reads categories for one entity id given as a string. The usual null-or-array rule
        /// applies.
        /// </summary>
        public DC_Get_Category[] Get_Category(string EntityID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_Category(EntityID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_Category>().ToArray<DC_Get_Category>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Cons_Master
        /// <summary>
        /// The public name differs from the provider's DB_Constitution_Master. The entity id is a
        /// long, while CCM_Code is a string passed unchanged.
        /// </summary>
        public DC_Constitution_Master[] Get_Constitution_Master(long EntityID, string CCM_Code)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Constitution_Master(EntityID, CCM_Code);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Constitution_Master>().ToArray<DC_Constitution_Master>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_AH_CAH_Details
        /// <summary>
        /// Takes the same five filters as Get_AH_Details, in the same order. It calls
        /// DB_Get_AH_CAH_Details and returns the separate DC_Get_AH_CAH_Details type.
        /// </summary>
        public DC_Get_AH_CAH_Details[] Get_AH_CAH_Details(string I_strAHId, string I_strDocType, string I_strDocId, long I_lngEntityId, string I_strWhereClause)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_AH_CAH_Details(I_strAHId, I_strDocType, I_strDocId, I_lngEntityId, I_strWhereClause);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_AH_CAH_Details>().ToArray<DC_Get_AH_CAH_Details>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_SBU_Code_Details
        /// <summary>
        /// Takes no filter and maps every SBU code row the provider returns. The result is null
        /// when there are none.
        /// </summary>
        public DCSBU_Code_Details[] Get_SBU_Code_Details()
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.Get_SBU_Code_Details();
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DCSBU_Code_Details>().ToArray<DCSBU_Code_Details>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_Active_Holding_Checking
        /// <summary>
        /// Returns the provider's bool for the customer as it is. A failure is rethrown unchanged
        /// rather than wrapped.
        /// </summary>
        public bool Get_Active_Holding_Checking(string CustomerID)
        {
            try
            {
                return ObjDBCustomerProfile.DB_Get_Active_Holding_Checking(CustomerID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_Suspend_Active_deals
        /// <summary>
        /// The customer id, active flag and login id are forwarded as strings, and the provider's
        /// success flag is returned. The catch rethrows the same exception object.
        /// </summary>
        public bool Suspend_Active_deals(string CustomerID, string Activeflag, string LoginId)
        {
            try
            {
                return ObjDBCustomerProfile.DB_Suspend_Active_deals(CustomerID, Activeflag, LoginId);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region DB_Get_Suspension_Remark
        /// <summary>
        /// Suspension-remark rows for the customer become DCSuspention_Remark elements, or null if
        /// the table is missing or empty.
        /// </summary>
        public DCSuspention_Remark[] Get_Suspension_Remark(string CustomerID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.Get_Suspension_Remark(CustomerID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DCSuspention_Remark>().ToArray<DCSuspention_Remark>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion

        #region DB_Get_relPackageCode
        /// <summary>
        /// Maps relationship package codes for the entity. This reads through the provider's
        /// DB_Get_relPackageCode, not the Get_Relationship_Pkg_Code call used above.
        /// </summary>
        public DC_Get_relPackageCode[] Get_relPackageCode(string EntityID)
        {
            DataTable dTable = null;
            try
            {
                dTable = ObjDBCustomerProfile.DB_Get_relPackageCode(EntityID);
                if (dTable != null)
                {
                    if (dTable.Rows.Count > 0)
                    {
                        return dTable.ToList<DC_Get_relPackageCode>().ToArray<DC_Get_relPackageCode>();
                    }
                    else
                        return null;
                }
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.GetBaseException().Message);
            }
        }
        #endregion
    }
}

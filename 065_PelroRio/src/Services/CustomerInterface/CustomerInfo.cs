/*
 * Turns a customer request into the lookup values used when importing a customer: it resolves the
 * login to a home entity and language, then maps the request's ID type through entity-specific
 * tables to a document type, an account holder type and a customer account type. The constructor
 * does all of this eagerly. The login is resolved first because every table lookup is keyed by
 * EntityID, and that step also records the document type, which then drives the account-type
 * lookup. Common-data tables are loaded lazily and cached to validate CT, ISIC and country codes.
 * Every filter value is quoted with EscapeFilterValue.
 */
using System;
using System.Linq;
using System.Data;
using System.ServiceModel;
using PelroRio.SVCLib.Core.LSS;
using PelroRio.NDLib.Core.ExtendedMethods;
using PelroRio.DataContracts.CustomerInterface;

namespace PelroRio.Services.CustomerInterface
{
    /// <summary>
    /// Used for Customer Details
    /// </summary>
    internal class CustomerInfo
    {
        /// <summary>
        /// Loaded for the current entity in SetDocumentIDTypeAndDocumentNumber and read again by
        /// SetAccountHolderAndCustomerAccountType, so they stay null until that step runs.
        /// </summary>
        private DataTable dtAccountHolderType = null;
        private DataTable dtCustomerAccountType = null;
        private DB_Customer_Import oDB_Class = null;

        private string _LoginID = string.Empty;
        private string _DocumentIDType = string.Empty;
        private string _DocumentNumber = string.Empty;
        private string _AccountHolderType = string.Empty;
        private string _CustomerAccountType = string.Empty;

        CustomerAccount oCustomerAccount = null;
        CustomerType? oCustomeType = null;
        private long _EntityID;
        private int _LanguageID;
        private DataTable _dtCTCode;
        private DataTable _dtISICCode;
        private DataTable _dtCountryMaster;

        public CustomerInfo()
        { }

        /// <summary>
        /// The login step must come first: the document lookups read EntityID, which would
        /// otherwise still be the default 0. Any failure, including a missing ID field or an
        /// unmapped ID type, propagates out of the constructor.
        /// </summary>
        public CustomerInfo(CustomerRequest oCustomer, DB_Customer_Import oDBClass)
        {
            try
            {
                oCustomerAccount = oCustomer.Customer;
                oCustomeType = oCustomer.Type;
                oDB_Class = oDBClass;
                SetEntityIDAndLanguageForLogin(oCustomer.LoginID);
                this.SetDocumentIDTypeAndDocumentNumber();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside a quoted filter literal, e.g. O'Neil
        /// becomes O''Neil. Null is returned unchanged.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        /// <summary>
        /// Chains two lookups. The document type's row supplies Misc1 as the account holder type.
        /// The account-type row whose Misc1 equals that value, sorted by Entity_Membermap_Id,
        /// supplies Member_Id. Rows[0] on an empty result throws IndexOutOfRangeException, so any
        /// missing mapping aborts construction.
        /// </summary>
        private void SetAccountHolderAndCustomerAccountType()
        {
            try
            {
                DataView dv = new DataView(dtAccountHolderType, "Member_Id = '" + EscapeFilterValue(this.DocumentIDType) + "'", "Member_Id", DataViewRowState.CurrentRows);
                _AccountHolderType = dv.ToTable().Rows[0]["Misc1"].ToString();

                dv = new DataView(dtCustomerAccountType, "Misc1 = '" + EscapeFilterValue(this.AccountHolderType) + "'", "Entity_Membermap_Id", DataViewRowState.CurrentRows);
                _CustomerAccountType = dv.ToTable().Rows[0]["Member_Id"].ToString();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private void SetEntityIDAndLanguageForLogin(string LoginId)
        {
            try
            {
                PelroRio_Login_Entity_Manager loginEntity = new PelroRio_Login_Entity_Manager(LoginId);
                _LoginID = LoginId;
                _EntityID = loginEntity.HomeEntityID;
                // The language comes from the home entity of the login, not from the request.
                _LanguageID = oDB_Class.GetLanguageID(this.EntityID);
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void SetDocumentIDTypeAndDocumentNumber()
        {
            DataView dv;
            string strFilder = string.Empty;

            try
            {
                // Both ID fields are required. They are reported as FaultException so the message
                // reaches the service caller.
                if (string.IsNullOrEmpty(oCustomerAccount.ID_Number))
                {
                    throw new FaultException("ID Number is mandatory field and can not be blank.");
                }
                if (string.IsNullOrEmpty(oCustomerAccount.ID_Type))
                {
                    throw new FaultException("ID Type is mandatory field and can not be blank.");
                }
                // Only the number is stored trimmed here; ID_Type is trimmed inside each filter
                // below.
                _DocumentNumber = oCustomerAccount.ID_Number.Trim();

                dtAccountHolderType = oDB_Class.GetAccountHolderType(this.EntityID); ;
                dtCustomerAccountType = oDB_Class.GetCustomerAccountType(this.EntityID);

                // IIS and RETAIL both match ID_Type against the IIS column. Any other type,
                // including a null Type, matches it directly against Member_Id.
                if (oCustomeType == CustomerType.IIS)
                {
                    strFilder = "IIS = '" + EscapeFilterValue(oCustomerAccount.ID_Type.Trim()) + "'";
                }
                else if (oCustomeType == CustomerType.RETAIL)
                {
                    strFilder = "IIS = '" + EscapeFilterValue(oCustomerAccount.ID_Type.Trim()) + "'";
                }
                else
                {
                    strFilder = "Member_Id = '" + EscapeFilterValue(oCustomerAccount.ID_Type.Trim()) + "'";
                }
                // When several rows match, the lowest Member_Id in sort order wins and becomes the
                // document type.
                dv = new DataView(dtAccountHolderType, strFilder, "Member_Id", DataViewRowState.CurrentRows);
                if (dv.Count > 0)
                {
                    _DocumentIDType = dv.ToTable().Rows[0]["Member_Id"].ToString();
                    this.SetAccountHolderAndCustomerAccountType();
                }
                else
                {
                    throw new Exception("Error while retriving Document Type for : " + oCustomerAccount.ID_Type);
                }

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// The lookup uses the trimmed code but returns the argument as given, so " A1 " matching
        /// ValueMember 'A1' returns " A1 ". A null code throws from Trim.
        /// </summary>
        internal string ValidateCTCode(string sCTCode)
        {
            DataRow[] dr = null;
            try
            {
                dr = CTCode.Select("ValueMember = '" + EscapeFilterValue(sCTCode.Trim()) + "'");
                if (dr != null && dr.Length > 0)
                    return sCTCode;
                else
                    throw new Exception("Customer Type (CT Code) '" + sCTCode + "' is not defined. Please check Common Data.");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same pattern as ValidateCTCode, checked against the ISIC common-data table.
        /// </summary>
        internal string ValidateISICCode(string sISICCode)
        {
            DataRow[] dr = null;
            try
            {
                dr = ISICCode.Select("ValueMember = '" + EscapeFilterValue(sISICCode.Trim()) + "'");
                if (dr != null && dr.Length > 0)
                    return sISICCode;
                else
                    throw new Exception("Business Type (BOT/ISIC Code) '" + sISICCode + "' is not defined. Please check Common Data.");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// When the entity's StoreCountryCodeForRegCountryInCustomerProfile flag is true, the code
        /// itself is returned. Otherwise the Country_Name of the first matching row is returned.
        /// </summary>
        internal string ValidateCountryCode(string CountryCode)
        {
            DataRow[] dr = null;
            try
            {
                dr = CountryMaster.Select("Country_Code = '" + EscapeFilterValue(CountryCode.Trim()) + "'");
                if (dr != null && dr.Length > 0)
                {
                    if (PELRORIO_ENTITY_CONFIG.Instance().GetBoolConfigValue("StoreCountryCodeForRegCountryInCustomerProfile", this.EntityID, ""))
                    {
                        return CountryCode;
                    }
                    else
                    {
                        return dr[0].GetRecordValue("Country_Name").ToString();
                    }
                }
                else
                    throw new Exception("Country Code '" + CountryCode + "' is not defined.");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        internal string LoginID { get { return _LoginID; } }
        internal long EntityID { get { return _EntityID; } }
        internal int LanguageID { get { return _LanguageID; } }
        /// <summary>
        /// Unlike the other derived values, these two can be overwritten after construction.
        /// </summary>
        internal string DocumentIDType { get { return _DocumentIDType; } set { _DocumentIDType = value; } }
        internal string DocumentNumber { get { return _DocumentNumber; } set { _DocumentNumber = value; } }
        internal string AccountHolderType { get { return _AccountHolderType; } }
        internal string CustomerAccountType { get { return _CustomerAccountType; } }
        /// <summary>
        /// These status and id properties are plain storage that nothing in this class reads or
        /// sets.
        /// </summary>
        internal bool IsAccountExist { get; set; }
        internal bool IsProfileExists { get; set; }

        internal OperationMode Mode { get; set; }
        internal IsAccountMode IsAccountStatus { get; set; }
        internal long AccountHolderId { get; set; }
        internal long CustomerAccountId { get; set; }

        /// <summary>
        /// Loaded on first access and kept for the instance's lifetime. Because only null triggers
        /// a reload, an empty table stays cached, while a null result is queried again on the next
        /// access.
        /// </summary>
        private DataTable CTCode
        {
            get
            {
                if (_dtCTCode == null)
                    _dtCTCode = oDB_Class.DB_GetCommonData("IXVITO_Customer_Code");
                return _dtCTCode;
            }            
        }
        private DataTable ISICCode
        {
            get
            {
                if (_dtISICCode == null)
                    _dtISICCode = oDB_Class.DB_GetCommonData("IXVITO_ISIC_Code");
                return _dtISICCode;
            }
        }

        /// <summary>
        /// Cached the same way; it backs ValidateCountryCode through the Country_Code and
        /// Country_Name columns.
        /// </summary>
        private DataTable CountryMaster
        {
            get
            {
                if (_dtCountryMaster == null)
                    _dtCountryMaster = oDB_Class.DB_GetCountryMaster();
                return _dtCountryMaster;
            }
        }
    }
}

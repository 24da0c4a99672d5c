/*
 * Holds the full set of customer-picker settings as a WCF message contract, so a caller can fill
 * it and send it as the body of a service message. Each private field backs exactly one public
 * property, and every property is a message body member, so all twenty-seven values travel as
 * separate body elements. The constructor gives every field a starting value through the property
 * setters, so a new instance already carries a complete set of values and a caller only overrides
 * what differs. No setter checks or transforms its input, so whatever is assigned, null strings
 * included, is what gets stored and sent. CustomerSearchRequest carries an instance of this class
 * next to its search query.
 */
namespace PelroRio.DataContracts.CustomerPicker
{
    /// <summary>
    /// Three attributes shape how the type is handled outside this class: it is marked serializable
    /// for .NET serializers, the MessageContract wrapper namespace qualifies the wrapping element
    /// WCF builds around the body members, and the TypeConverter attribute routes component-model
    /// conversions through CustomerPickerParamsConverter.
    /// </summary>
    [global::System.SerializableAttribute()]
    [global::System.ServiceModel.MessageContract(WrapperNamespace = "http://PelroRio/DataContracts/CustomerPicker/15/SEP/2015/CustomerPickerParams/")]
    [global::System.ComponentModel.TypeConverterAttribute(typeof(PelroRio.DataContracts.CustomerPicker.CustomerPickerParamsConverter))]
    public class CustomerPickerParams : ICustomerPickerAttributes
    {
        /// <summary>
        /// Each field is read and written only by its matching property, and the constructor also
        /// goes through those properties, so every write, including the initial defaults, passes
        /// through the setters.
        /// </summary>
        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Account_Type _Account_Type;

        private string _AccountHolderIDFilter;

        private bool _AutoPickIfSearchCriteriaMatchesSingleCustomer;

        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Banking_Type_Filter _Banking_Type_Filter;

        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Or_Account_Filter _CA_Filter;

        private string _CounterPartyFilter;

        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Filter _Customer_Filter;

        private string _Customer_ID;

        private string _Customer_Name;

        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Type _Customer_Type;

        private PelroRio.DataContracts.Enums.CustomerPicker.EN_ActivationFilter _Deactivated;

        private int _Entity_Id;

        private bool _ExcludeCustomerInterfaceDefaultCustGroup;

        private string _Login_Id;

        private string _Produt_Filter;

        private string _RM_Name;

        private bool _ShowCounterpartyCode;

        private bool _ShowCustomerHavingAtleastOnePool;

        private bool _ShowOnlyCollateralPoolCustomers;

        private bool _ShowOnlyPrimaryPool;

        private PelroRio.DataContracts.Enums.CustomerPicker.EN_Unverified_Filter _Unverified;

        private bool _UseCounterPartyFilter;

        private bool _UseLimitStatusIndicatorForCustomer;

        private string _SearchedCustomerNameFragment;

        private bool _SSICheck;

        /// <summary>
        /// The one reference-type field the constructor leaves null, so code reading it has to cope
        /// with null as well as with an empty or filled array.
        /// </summary>
        private string[] _ParentCompanyIDFilter;

        private bool _IncludeChildCustomers;

        /// <summary>
        /// Assigns all twenty-seven properties in field order. Every string except Produt_Filter
        /// starts empty rather than null, Entity_Id starts at zero, and of the ten booleans only
        /// AutoPickIfSearchCriteriaMatchesSingleCustomer and IncludeChildCustomers start true.
        /// </summary>
        public CustomerPickerParams()
        {
            this.Account_Type = PelroRio.DataContracts.Enums.CustomerPicker.EN_Account_Type.Customer;
            this.AccountHolderIDFilter = string.Empty;
            this.AutoPickIfSearchCriteriaMatchesSingleCustomer = true;
            this.Banking_Type_Filter = PelroRio.DataContracts.Enums.CustomerPicker.EN_Banking_Type_Filter.None;
            // CA_Filter starts at Account while Account_Type above starts at Customer; they are
            // separate settings and nothing here keeps one in step with the other.
            this.CA_Filter = PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Or_Account_Filter.Account;
            this.CounterPartyFilter = string.Empty;
            this.Customer_Filter = PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Filter.NONE;
            this.Customer_ID = string.Empty;
            this.Customer_Name = string.Empty;
            this.Customer_Type = PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Type.None;
            // Deactivated holds an activation-filter enum rather than a bool; it defaults to
            // Exclude, and Unverified further down likewise defaults to the All member of its own
            // filter enum.
            this.Deactivated = PelroRio.DataContracts.Enums.CustomerPicker.EN_ActivationFilter.Exclude;
            this.Entity_Id = 0;
            this.ExcludeCustomerInterfaceDefaultCustGroup = false;
            this.Login_Id = string.Empty;
            // Produt_Filter is the only string that starts non-empty; it holds a fixed literal, so
            // clearing it takes an explicit assignment by the caller.
            this.Produt_Filter = "DCD";
            this.RM_Name = string.Empty;
            this.ShowCounterpartyCode = false;
            this.ShowCustomerHavingAtleastOnePool = false;
            this.ShowOnlyCollateralPoolCustomers = false;
            this.ShowOnlyPrimaryPool = false;
            this.Unverified = PelroRio.DataContracts.Enums.CustomerPicker.EN_Unverified_Filter.All;
            // UseCounterPartyFilter and CounterPartyFilter are independent properties; setting one
            // does not change the other, and both start off as false and empty.
            this.UseCounterPartyFilter = false;
            this.UseLimitStatusIndicatorForCustomer = false;
            this.SearchedCustomerNameFragment = string.Empty;
            this.SSICheck = false;
            // Set to null explicitly rather than to an empty array, matching the field's own
            // default; this is the only property the constructor sets to null.
            this.ParentCompanyIDFilter = null;
            this.IncludeChildCustomers = true;
        }

        /// <summary>
        /// Every property below is a plain pass-through to its backing field and carries
        /// MessageBodyMemberAttribute; a property added without that attribute would not be part of
        /// the message body.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Account_Type Account_Type
        {
            get
            {
                return this._Account_Type;
            }
            set
            {
                this._Account_Type = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string AccountHolderIDFilter
        {
            get
            {
                return this._AccountHolderIDFilter;
            }
            set
            {
                this._AccountHolderIDFilter = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool AutoPickIfSearchCriteriaMatchesSingleCustomer
        {
            get
            {
                return this._AutoPickIfSearchCriteriaMatchesSingleCustomer;
            }
            set
            {
                this._AutoPickIfSearchCriteriaMatchesSingleCustomer = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Banking_Type_Filter Banking_Type_Filter
        {
            get
            {
                return this._Banking_Type_Filter;
            }
            set
            {
                this._Banking_Type_Filter = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Or_Account_Filter CA_Filter
        {
            get
            {
                return this._CA_Filter;
            }
            set
            {
                this._CA_Filter = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string CounterPartyFilter
        {
            get
            {
                return this._CounterPartyFilter;
            }
            set
            {
                this._CounterPartyFilter = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Filter Customer_Filter
        {
            get
            {
                return this._Customer_Filter;
            }
            set
            {
                this._Customer_Filter = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string Customer_ID
        {
            get
            {
                return this._Customer_ID;
            }
            set
            {
                this._Customer_ID = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string Customer_Name
        {
            get
            {
                return this._Customer_Name;
            }
            set
            {
                this._Customer_Name = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Customer_Type Customer_Type
        {
            get
            {
                return this._Customer_Type;
            }
            set
            {
                this._Customer_Type = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_ActivationFilter Deactivated
        {
            get
            {
                return this._Deactivated;
            }
            set
            {
                this._Deactivated = value;
            }
        }

        /// <summary>
        /// A plain int with no range check, so negative values are stored as given; zero comes from
        /// the constructor.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public int Entity_Id
        {
            get
            {
                return this._Entity_Id;
            }
            set
            {
                this._Entity_Id = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool ExcludeCustomerInterfaceDefaultCustGroup
        {
            get
            {
                return this._ExcludeCustomerInterfaceDefaultCustGroup;
            }
            set
            {
                this._ExcludeCustomerInterfaceDefaultCustGroup = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string Login_Id
        {
            get
            {
                return this._Login_Id;
            }
            set
            {
                this._Login_Id = value;
            }
        }

        /// <summary>
        /// Assigning null here replaces the constructor's literal with null; the getter does not
        /// fall back to the default.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string Produt_Filter
        {
            get
            {
                return this._Produt_Filter;
            }
            set
            {
                this._Produt_Filter = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string RM_Name
        {
            get
            {
                return this._RM_Name;
            }
            set
            {
                this._RM_Name = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool ShowCounterpartyCode
        {
            get
            {
                return this._ShowCounterpartyCode;
            }
            set
            {
                this._ShowCounterpartyCode = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool ShowCustomerHavingAtleastOnePool
        {
            get
            {
                return this._ShowCustomerHavingAtleastOnePool;
            }
            set
            {
                this._ShowCustomerHavingAtleastOnePool = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool ShowOnlyCollateralPoolCustomers
        {
            get
            {
                return this._ShowOnlyCollateralPoolCustomers;
            }
            set
            {
                this._ShowOnlyCollateralPoolCustomers = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool ShowOnlyPrimaryPool
        {
            get
            {
                return this._ShowOnlyPrimaryPool;
            }
            set
            {
                this._ShowOnlyPrimaryPool = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public PelroRio.DataContracts.Enums.CustomerPicker.EN_Unverified_Filter Unverified
        {
            get
            {
                return this._Unverified;
            }
            set
            {
                this._Unverified = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool UseCounterPartyFilter
        {
            get
            {
                return this._UseCounterPartyFilter;
            }
            set
            {
                this._UseCounterPartyFilter = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool UseLimitStatusIndicatorForCustomer
        {
            get
            {
                return this._UseLimitStatusIndicatorForCustomer;
            }
            set
            {
                this._UseLimitStatusIndicatorForCustomer = value;
            }
        }

        /// <summary>
        /// Starts empty like the other text inputs; the setter keeps the value exactly as passed,
        /// with no trimming or case change.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string SearchedCustomerNameFragment
        {
            get
            {
                return this._SearchedCustomerNameFragment;
            }
            set
            {
                this._SearchedCustomerNameFragment = value;
            }
        }

        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool SSICheck
        {
            get
            {
                return this._SSICheck;
            }
            set
            {
                this._SSICheck = value;
            }
        }

        /// <summary>
        /// The getter returns the stored array reference itself, not a copy, so changing elements
        /// of the returned array changes what this object holds and sends.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public string[] ParentCompanyIDFilter
        {
            get
            {
                return this._ParentCompanyIDFilter;
            }
            set
            {
                this._ParentCompanyIDFilter = value;
            }
        }

        /// <summary>
        /// Starts true from the constructor, so an instance built with the parameterless
        /// constructor has this on until a caller sets it to false.
        /// </summary>
        [global::System.ServiceModel.MessageBodyMemberAttribute()]
        public bool IncludeChildCustomers
        {
            get
            {
                return this._IncludeChildCustomers;
            }
            set
            {
                this._IncludeChildCustomers = value;
            }
        }
    }
}

/*
 * Carries one deal's attributes as a data contract that DataContractSerializer can write to and
 * read from XML, and it notifies listeners when any attribute changes. Each public property wraps
 * a private backing field. Its setter compares the incoming value with the stored one. Only when
 * they differ does it store the value and call RaisePropertyChanged with the property's own name,
 * which passes the event to the PropertyChanged subscribers. The serializer goes through the 101
 * DataMember properties rather than the fields and orders the elements by their Order values. All
 * 101 are required, so an incoming document missing any of them is rejected. Elements that match
 * no member are held in ExtensionData, so a read followed by a write keeps them.
 */
namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    /// <summary>
    /// The Name and Namespace in DataContractAttribute, not the CLR class or namespace names, set
    /// the XML element name and namespace used on the wire. Both must match the other side of the
    /// contract exactly, or the serializer will not recognise the incoming elements. The class
    /// defines no constructor or field initialisers, so an instance created with new starts with
    /// every field at its type's default. SerializableAttribute lets the runtime formatters handle
    /// the type as well; they write fields rather than properties and skip the field marked
    /// NonSerialized. DebuggerStepThrough makes the debugger step over these accessors instead of
    /// into them.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DealDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class DealDetails :
        object,
        global::System.Runtime.Serialization.IExtensibleDataObject,
        global::System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Holds the elements the data contract serializer found in incoming XML that match none of
        /// the members below, so they can be written out again later. NonSerialized only affects
        /// the runtime formatters enabled by SerializableAttribute: under those formatters this
        /// preserved content is dropped, while the data contract path keeps it through the
        /// IExtensibleDataObject interface.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Starts at 0. Because the member is required and an int always has a value, an instance
        /// whose Template_ID was never assigned still sends an element containing 0 rather than
        /// leaving the element out.
        /// </summary>
        private int Template_IDField;
        
        private string Template_CodeField;
        
        /// <summary>
        /// Kept as text, not as a number. The class neither parses nor validates it, so any string,
        /// including null or an empty string, is stored and sent unchanged.
        /// </summary>
        private string Nominal_AmtField;
        
        /// <summary>
        /// A double that defaults to 0.0. Nothing in this class relates it to Current_NotionalField
        /// or to the text in Nominal_AmtField; each one changes only through its own setter.
        /// </summary>
        private double Initial_NotionalField;
        
        private double Current_NotionalField;
        
        /// <summary>
        /// Also kept as a string even though its name suggests a count. Numeric checks, if any,
        /// have to happen in the caller, because the setter compares references only.
        /// </summary>
        private string No_Of_SharesField;
        
        private string Hedging_TypeField;
        
        private string Book_NameField;
        
        private string Customer_NameField;
        
        private string Created_ByField;
        
        private int Customer_IdField;
        
        private string Note_Deal_IdField;
        
        private int RO_IdField;
        
        private int Parent_PO_IDField;
        
        private string Customer_Cash_AC_NumberField;
        
        private string CounterPartyNameField;
        
        private string Deal_Customer_TypeField;
        
        private string Link_NoField;
        
        private string BS_DirectionField;
        
        private string Note_Product_NameField;
        
        private double Fee1_AmtField;
        
        private string Fee1_CcyField;
        
        private string Initial_MR_PctField;
        
        private string Solicited_YNField;
        
        private double Customer_PriceField;
        
        private string Bank_Cash_AC_NumberField;
        
        private double Total_PremField;
        
        private string Initial_MRField;
        
        private string AssetField;
        
        private int RM_IDField;
        
        private string RecepieFlagField;
        
        private int Template_Sr_NoField;
        
        private string TypeField;
        
        private string RMField;
        
        private string CurrencyField;
        
        private int Entity_IDField;
        
        private string ExchangeField;
        
        private string C_Fixing_FrequencyField;
        
        private string Note_Master_IdField;
        
        private string C_Settlement_FrequencyField;
        
        private string Coupon_FrequencyField;
        
        private string Callable_FrequencyField;
        
        private string Soft_TenorField;
        
        private string UpfrontField;
        
        private string Misc4Field;
        
        /// <summary>
        /// Every DateTime field starts at DateTime.MinValue, 0001-01-01 at midnight. That is the
        /// value serialized for any date that is never assigned, since required members are always
        /// written.
        /// </summary>
        private System.DateTime Trade_DateField;
        
        private System.DateTime Value_DateField;
        
        private System.DateTime Valuation_DateField;
        
        private System.DateTime Maturity_DateField;
        
        private int SubTemplate_IDField;
        
        private string RM_NameField;
        
        /// <summary>
        /// Stored as float, which keeps about seven significant digits, while most other amounts
        /// here are double. A value such as 16777217 passed in as a float is held as 16777216.
        /// </summary>
        private float Participation_RateField;
        
        private string ISINField;
        
        private string Product_CatagoryField;
        
        private string Note_Product_RatingField;
        
        private System.DateTime Open_DateField;
        
        private System.DateTime Close_DateField;
        
        private string Option_cutField;
        
        private string CutOff_TimeField;
        
        private string Note_Issuer_Date_OffsetField;
        
        private string Strategy_CodeField;
        
        private double Minimum_Investment_AmountField;
        
        private double Minimum_Issue_SizeField;
        
        private double PerUnit_Equivalent_AmountField;
        
        private string Max_Orders_Per_ProductField;
        
        /// <summary>
        /// Stored as float, unlike Minimum_Issue_SizeField, which is double. A maximum of 123456789
        /// is held here as 123456792, while the same minimum would stay exact; callers that compare
        /// the two should allow for this.
        /// </summary>
        private float Maximum_Issue_SizeField;
        
        private string RemarksField;
        
        private double Minimum_Tolerence_AmountField;
        
        private double Maximum_Tolerence_AmountField;
        
        private string Trigger_Amount_WarningField;
        
        private double ccy1_notionalField;
        
        private double Ccy2_notionalField;
        
        private string Ccy1Field;
        
        private string Ccy2Field;
        
        private double tax_AmountField;
        
        private double Note_Ccy_ProfitField;
        
        private string Order_Entry_TypeField;
        
        private string Product_NameField;
        
        private double Dealer_PriceField;
        
        private string Profit_Spread_PAField;
        
        private System.DateTime Created_atField;
        
        private string NM_Watch_Level_MarketField;
        
        private string NM_Watch_Level_TargetField;
        
        private string Collateralised_YNField;
        
        private string Collateralised_ByField;
        
        private System.DateTime Collateralised_AtField;
        
        private string Deletion_ReasonField;
        
        private string Restructured_YNField;
        
        private string Template_InstanceField;
        
        private System.DateTime Start_DateField;
        
        private string Transferable_YN_FlagField;
        
        private int ND_PC_Product_IDField;
        
        /// <summary>
        /// Defaults to false. Because the member is required, false is written even when
        /// ProductMode was never set, so the receiver cannot tell an unset value from an explicit
        /// false.
        /// </summary>
        private bool ProductModeField;
        
        private string Deal_TypeField;
        
        private string Parent_Deal_IDField;
        
        private string Note_RefField;
        
        private string Order_StatusField;
        
        private string Reference_NumberField;
        
        private string Verified_YNField;
        
        private string Active_YNFlagField;
        
        /// <summary>
        /// The last backing field. It is a string, while Book_NameField holds a separate string and
        /// nothing keeps the two consistent.
        /// </summary>
        private string BookIdField;
        
        /// <summary>
        /// BrowsableAttribute(false) hides this property from property grids and designers. The
        /// serializer fills it when reading and writes its contents back when writing. The setter
        /// raises no change notification. Assigning null discards any preserved unknown elements,
        /// and they will then be missing from the next serialized output.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// No Order is given, so DataMemberAttribute's default order of -1 places this member
        /// before all the numbered ones. It is written as the first element, and the serializer
        /// expects it first when reading. Because no Name is given, the element name is the
        /// property name itself.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int Template_ID {
            get {
                return this.Template_IDField;
            }
            set {
                // int.Equals compares values. Assigning 7 when 7 is already stored does nothing
                // and raises no event. Assigning 8 stores it first and then raises PropertyChanged
                // with "Template_ID", so handlers read the new value.
                if ((this.Template_IDField.Equals(value) != true)) {
                    this.Template_IDField = value;
                    this.RaisePropertyChanged("Template_ID");
                }
            }
        }
        
        /// <summary>
        /// Order=1 puts this element directly after Template_ID. Changing any Order value changes
        /// the element sequence the serializer writes and expects. An element that arrives out of
        /// sequence is not matched to its member, and because the member is required,
        /// deserialization then fails.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string Template_Code {
            get {
                return this.Template_CodeField;
            }
            set {
                // The comparison uses object identity, not string content. Setting null over null
                // does nothing. A string built at run time with the same characters as the stored
                // one is a different object, so it is stored and still raises the event. The same
                // literal assigned twice is usually one interned instance, so the second
                // assignment raises nothing.
                if ((object.ReferenceEquals(this.Template_CodeField, value) != true)) {
                    this.Template_CodeField = value;
                    this.RaisePropertyChanged("Template_Code");
                }
            }
        }
        
        /// <summary>
        /// A required reference member. A null value is still written, as an element marked nil
        /// rather than omitted, so the required rule holds on the receiving side.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Nominal_Amt {
            get {
                return this.Nominal_AmtField;
            }
            set {
                if ((object.ReferenceEquals(this.Nominal_AmtField, value) != true)) {
                    this.Nominal_AmtField = value;
                    this.RaisePropertyChanged("Nominal_Amt");
                }
            }
        }
        
        /// <summary>
        /// Reading back returns exactly the double last stored. The setter does no rounding or
        /// range checking, so negative amounts, infinities and NaN are all accepted.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public double Initial_Notional {
            get {
                return this.Initial_NotionalField;
            }
            set {
                // double.Equals treats NaN as equal to NaN, so assigning NaN twice raises the
                // event only once. It also treats 0.0 and -0.0 as equal, so assigning -0.0 over a
                // stored 0.0 neither stores it nor raises the event, and the field keeps +0.0.
                if ((this.Initial_NotionalField.Equals(value) != true)) {
                    this.Initial_NotionalField = value;
                    this.RaisePropertyChanged("Initial_Notional");
                }
            }
        }
        
        /// <summary>
        /// Independent of Initial_Notional. Changing one raises an event named only after itself,
        /// so listeners that need both values must subscribe to both names.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public double Current_Notional {
            get {
                return this.Current_NotionalField;
            }
            set {
                if ((this.Current_NotionalField.Equals(value) != true)) {
                    this.Current_NotionalField = value;
                    this.RaisePropertyChanged("Current_Notional");
                }
            }
        }
        
        /// <summary>
        /// The element is named exactly No_Of_Shares because no Name is given on the DataMember.
        /// Renaming the property would rename the wire element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string No_Of_Shares {
            get {
                return this.No_Of_SharesField;
            }
            set {
                if ((object.ReferenceEquals(this.No_Of_SharesField, value) != true)) {
                    this.No_Of_SharesField = value;
                    this.RaisePropertyChanged("No_Of_Shares");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string Hedging_Type {
            get {
                return this.Hedging_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Hedging_TypeField, value) != true)) {
                    this.Hedging_TypeField = value;
                    this.RaisePropertyChanged("Hedging_Type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Book_Name {
            get {
                return this.Book_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Book_NameField, value) != true)) {
                    this.Book_NameField = value;
                    this.RaisePropertyChanged("Book_Name");
                }
            }
        }
        
        /// <summary>
        /// The setter only compares references. Whitespace, casing or empty text are stored exactly
        /// as given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string Customer_Name {
            get {
                return this.Customer_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Customer_NameField, value) != true)) {
                    this.Customer_NameField = value;
                    this.RaisePropertyChanged("Customer_Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string Created_By {
            get {
                return this.Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_ByField, value) != true)) {
                    this.Created_ByField = value;
                    this.RaisePropertyChanged("Created_By");
                }
            }
        }
        
        /// <summary>
        /// An int with no link to Customer_Name. Both are sent independently, and nothing here
        /// checks that they describe the same party.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public int Customer_Id {
            get {
                return this.Customer_IdField;
            }
            set {
                // As with every value-type member, an assignment that equals the stored value
                // returns without touching the field or raising an event.
                if ((this.Customer_IdField.Equals(value) != true)) {
                    this.Customer_IdField = value;
                    this.RaisePropertyChanged("Customer_Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string Note_Deal_Id {
            get {
                return this.Note_Deal_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Deal_IdField, value) != true)) {
                    this.Note_Deal_IdField = value;
                    this.RaisePropertyChanged("Note_Deal_Id");
                }
            }
        }
        
        /// <summary>
        /// Defaults to 0. A serialized 0 therefore cannot be told apart from an id that was never
        /// assigned.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public int RO_Id {
            get {
                return this.RO_IdField;
            }
            set {
                if ((this.RO_IdField.Equals(value) != true)) {
                    this.RO_IdField = value;
                    this.RaisePropertyChanged("RO_Id");
                }
            }
        }
        
        /// <summary>
        /// An int, while Parent_Deal_ID further down is a string. The two are unrelated members,
        /// and assigning one does not affect the other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public int Parent_PO_ID {
            get {
                return this.Parent_PO_IDField;
            }
            set {
                if ((this.Parent_PO_IDField.Equals(value) != true)) {
                    this.Parent_PO_IDField = value;
                    this.RaisePropertyChanged("Parent_PO_ID");
                }
            }
        }
        
        /// <summary>
        /// Kept as text and sent exactly as stored, so any leading zeros the caller supplies
        /// survive.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string Customer_Cash_AC_Number {
            get {
                return this.Customer_Cash_AC_NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.Customer_Cash_AC_NumberField, value) != true)) {
                    this.Customer_Cash_AC_NumberField = value;
                    this.RaisePropertyChanged("Customer_Cash_AC_Number");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string CounterPartyName {
            get {
                return this.CounterPartyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CounterPartyNameField, value) != true)) {
                    this.CounterPartyNameField = value;
                    this.RaisePropertyChanged("CounterPartyName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string Deal_Customer_Type {
            get {
                return this.Deal_Customer_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Deal_Customer_TypeField, value) != true)) {
                    this.Deal_Customer_TypeField = value;
                    this.RaisePropertyChanged("Deal_Customer_Type");
                }
            }
        }
        
        /// <summary>
        /// A string member with no format checks; empty and null are both accepted and serialized.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string Link_No {
            get {
                return this.Link_NoField;
            }
            set {
                if ((object.ReferenceEquals(this.Link_NoField, value) != true)) {
                    this.Link_NoField = value;
                    this.RaisePropertyChanged("Link_No");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string BS_Direction {
            get {
                return this.BS_DirectionField;
            }
            set {
                if ((object.ReferenceEquals(this.BS_DirectionField, value) != true)) {
                    this.BS_DirectionField = value;
                    this.RaisePropertyChanged("BS_Direction");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string Note_Product_Name {
            get {
                return this.Note_Product_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Product_NameField, value) != true)) {
                    this.Note_Product_NameField = value;
                    this.RaisePropertyChanged("Note_Product_Name");
                }
            }
        }
        
        /// <summary>
        /// The amount and Fee1_Ccy are separate members. Setting one raises an event only for that
        /// name, and nothing ensures a currency accompanies a non-zero amount.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public double Fee1_Amt {
            get {
                return this.Fee1_AmtField;
            }
            set {
                if ((this.Fee1_AmtField.Equals(value) != true)) {
                    this.Fee1_AmtField = value;
                    this.RaisePropertyChanged("Fee1_Amt");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string Fee1_Ccy {
            get {
                return this.Fee1_CcyField;
            }
            set {
                if ((object.ReferenceEquals(this.Fee1_CcyField, value) != true)) {
                    this.Fee1_CcyField = value;
                    this.RaisePropertyChanged("Fee1_Ccy");
                }
            }
        }
        
        /// <summary>
        /// A percentage held as text. Initial_MR at Order 27 is also text, and the class does not
        /// derive one from the other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string Initial_MR_Pct {
            get {
                return this.Initial_MR_PctField;
            }
            set {
                if ((object.ReferenceEquals(this.Initial_MR_PctField, value) != true)) {
                    this.Initial_MR_PctField = value;
                    this.RaisePropertyChanged("Initial_MR_Pct");
                }
            }
        }
        
        /// <summary>
        /// Holds whatever string is assigned. Nothing restricts it to particular letters, and
        /// comparisons on it in calling code are case-sensitive unless they choose otherwise.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public string Solicited_YN {
            get {
                return this.Solicited_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Solicited_YNField, value) != true)) {
                    this.Solicited_YNField = value;
                    this.RaisePropertyChanged("Solicited_YN");
                }
            }
        }
        
        /// <summary>
        /// A double with no relation to Dealer_Price at Order 78. Each is compared and stored on
        /// its own.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public double Customer_Price {
            get {
                return this.Customer_PriceField;
            }
            set {
                if ((this.Customer_PriceField.Equals(value) != true)) {
                    this.Customer_PriceField = value;
                    this.RaisePropertyChanged("Customer_Price");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public string Bank_Cash_AC_Number {
            get {
                return this.Bank_Cash_AC_NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.Bank_Cash_AC_NumberField, value) != true)) {
                    this.Bank_Cash_AC_NumberField = value;
                    this.RaisePropertyChanged("Bank_Cash_AC_Number");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public double Total_Prem {
            get {
                return this.Total_PremField;
            }
            set {
                if ((this.Total_PremField.Equals(value) != true)) {
                    this.Total_PremField = value;
                    this.RaisePropertyChanged("Total_Prem");
                }
            }
        }
        
        /// <summary>
        /// Text, like Initial_MR_Pct. A change to either raises only its own property name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public string Initial_MR {
            get {
                return this.Initial_MRField;
            }
            set {
                if ((object.ReferenceEquals(this.Initial_MRField, value) != true)) {
                    this.Initial_MRField = value;
                    this.RaisePropertyChanged("Initial_MR");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public string Asset {
            get {
                return this.AssetField;
            }
            set {
                if ((object.ReferenceEquals(this.AssetField, value) != true)) {
                    this.AssetField = value;
                    this.RaisePropertyChanged("Asset");
                }
            }
        }
        
        /// <summary>
        /// Three members carry related-looking data: RM_ID as an int, RM at Order 33 and RM_Name at
        /// Order 50 as strings. Each has its own backing field and event name, and none of them
        /// updates the others.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public int RM_ID {
            get {
                return this.RM_IDField;
            }
            set {
                if ((this.RM_IDField.Equals(value) != true)) {
                    this.RM_IDField = value;
                    this.RaisePropertyChanged("RM_ID");
                }
            }
        }
        
        /// <summary>
        /// The property name is also the XML element name, so this exact spelling is what the
        /// serializer writes and matches on read. Changing it would break agreement with the other
        /// side of the contract.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public string RecepieFlag {
            get {
                return this.RecepieFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.RecepieFlagField, value) != true)) {
                    this.RecepieFlagField = value;
                    this.RaisePropertyChanged("RecepieFlag");
                }
            }
        }
        
        /// <summary>
        /// An int. Together with Template_ID and SubTemplate_ID it forms three separate integer
        /// members, none of which is checked against the others.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public int Template_Sr_No {
            get {
                return this.Template_Sr_NoField;
            }
            set {
                if ((this.Template_Sr_NoField.Equals(value) != true)) {
                    this.Template_Sr_NoField = value;
                    this.RaisePropertyChanged("Template_Sr_No");
                }
            }
        }
        
        /// <summary>
        /// Written as an element named Type in the contract namespace. It is an ordinary string
        /// member and has nothing to do with System.Type.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public string RM {
            get {
                return this.RMField;
            }
            set {
                if ((object.ReferenceEquals(this.RMField, value) != true)) {
                    this.RMField = value;
                    this.RaisePropertyChanged("RM");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true)) {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
                }
            }
        }
        
        /// <summary>
        /// Defaults to 0 and is always written, so the receiver gets 0 for an instance whose entity
        /// was never assigned.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public int Entity_ID {
            get {
                return this.Entity_IDField;
            }
            set {
                if ((this.Entity_IDField.Equals(value) != true)) {
                    this.Entity_IDField = value;
                    this.RaisePropertyChanged("Entity_ID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public string Exchange {
            get {
                return this.ExchangeField;
            }
            set {
                if ((object.ReferenceEquals(this.ExchangeField, value) != true)) {
                    this.ExchangeField = value;
                    this.RaisePropertyChanged("Exchange");
                }
            }
        }
        
        /// <summary>
        /// This frequency and the other frequency members at Orders 39 to 41 are free text. The
        /// class interprets none of them.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
        public string C_Fixing_Frequency {
            get {
                return this.C_Fixing_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.C_Fixing_FrequencyField, value) != true)) {
                    this.C_Fixing_FrequencyField = value;
                    this.RaisePropertyChanged("C_Fixing_Frequency");
                }
            }
        }
        
        /// <summary>
        /// A string id, unlike the int ids elsewhere in the class. Content comparison is left to
        /// the caller.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
        public string Note_Master_Id {
            get {
                return this.Note_Master_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Master_IdField, value) != true)) {
                    this.Note_Master_IdField = value;
                    this.RaisePropertyChanged("Note_Master_Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
        public string C_Settlement_Frequency {
            get {
                return this.C_Settlement_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.C_Settlement_FrequencyField, value) != true)) {
                    this.C_Settlement_FrequencyField = value;
                    this.RaisePropertyChanged("C_Settlement_Frequency");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=40)]
        public string Coupon_Frequency {
            get {
                return this.Coupon_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.Coupon_FrequencyField, value) != true)) {
                    this.Coupon_FrequencyField = value;
                    this.RaisePropertyChanged("Coupon_Frequency");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=41)]
        public string Callable_Frequency {
            get {
                return this.Callable_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.Callable_FrequencyField, value) != true)) {
                    this.Callable_FrequencyField = value;
                    this.RaisePropertyChanged("Callable_Frequency");
                }
            }
        }
        
        /// <summary>
        /// Text rather than a TimeSpan or a count; no parsing happens here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=42)]
        public string Soft_Tenor {
            get {
                return this.Soft_TenorField;
            }
            set {
                if ((object.ReferenceEquals(this.Soft_TenorField, value) != true)) {
                    this.Soft_TenorField = value;
                    this.RaisePropertyChanged("Soft_Tenor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=43)]
        public string Upfront {
            get {
                return this.UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.UpfrontField, value) != true)) {
                    this.UpfrontField = value;
                    this.RaisePropertyChanged("Upfront");
                }
            }
        }
        
        /// <summary>
        /// A free-text member serialized like the others, with no length limit imposed by this
        /// class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=44)]
        public string Misc4 {
            get {
                return this.Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc4Field, value) != true)) {
                    this.Misc4Field = value;
                    this.RaisePropertyChanged("Misc4");
                }
            }
        }
        
        /// <summary>
        /// The DateTime members compare with DateTime.Equals, which looks only at Ticks and ignores
        /// Kind.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
        public System.DateTime Trade_Date {
            get {
                return this.Trade_DateField;
            }
            set {
                // Assigning a value with the same ticks but a different Kind, for example Utc
                // after Local, is treated as no change. The old Kind stays, and the serializer
                // writes that old Kind: a Utc value ends in Z, a Local value carries an offset,
                // and an Unspecified value has no zone marker.
                if ((this.Trade_DateField.Equals(value) != true)) {
                    this.Trade_DateField = value;
                    this.RaisePropertyChanged("Trade_Date");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=46)]
        public System.DateTime Value_Date {
            get {
                return this.Value_DateField;
            }
            set {
                if ((this.Value_DateField.Equals(value) != true)) {
                    this.Value_DateField = value;
                    this.RaisePropertyChanged("Value_Date");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=47)]
        public System.DateTime Valuation_Date {
            get {
                return this.Valuation_DateField;
            }
            set {
                if ((this.Valuation_DateField.Equals(value) != true)) {
                    this.Valuation_DateField = value;
                    this.RaisePropertyChanged("Valuation_Date");
                }
            }
        }
        
        /// <summary>
        /// No ordering between Trade_Date, Value_Date, Valuation_Date and Maturity_Date is
        /// enforced. Any combination, including all four left at DateTime.MinValue, is stored and
        /// sent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=48)]
        public System.DateTime Maturity_Date {
            get {
                return this.Maturity_DateField;
            }
            set {
                if ((this.Maturity_DateField.Equals(value) != true)) {
                    this.Maturity_DateField = value;
                    this.RaisePropertyChanged("Maturity_Date");
                }
            }
        }
        
        /// <summary>
        /// An int separate from Template_ID; both default to 0 and are always serialized.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=49)]
        public int SubTemplate_ID {
            get {
                return this.SubTemplate_IDField;
            }
            set {
                if ((this.SubTemplate_IDField.Equals(value) != true)) {
                    this.SubTemplate_IDField = value;
                    this.RaisePropertyChanged("SubTemplate_ID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=50)]
        public string RM_Name {
            get {
                return this.RM_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_NameField, value) != true)) {
                    this.RM_NameField = value;
                    this.RaisePropertyChanged("RM_Name");
                }
            }
        }
        
        /// <summary>
        /// A float, so precision is lower than for the double amounts. For example, 1.1 is held as
        /// the nearest float, about 1.10000002, which is not the same number as the double 1.1.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=51)]
        public float Participation_Rate {
            get {
                return this.Participation_RateField;
            }
            set {
                // float.Equals compares the already-rounded values. Converting the ints 16777216
                // and 16777217 to float gives the same value, so assigning the second after the
                // first raises no event.
                if ((this.Participation_RateField.Equals(value) != true)) {
                    this.Participation_RateField = value;
                    this.RaisePropertyChanged("Participation_Rate");
                }
            }
        }
        
        /// <summary>
        /// Stored as given. No length, character or check-digit validation happens in this class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=52)]
        public string ISIN {
            get {
                return this.ISINField;
            }
            set {
                if ((object.ReferenceEquals(this.ISINField, value) != true)) {
                    this.ISINField = value;
                    this.RaisePropertyChanged("ISIN");
                }
            }
        }
        
        /// <summary>
        /// The spelling of this property is the element name on the wire. It must stay exactly as
        /// the peer's contract defines it, or the required element will not be found.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=53)]
        public string Product_Catagory {
            get {
                return this.Product_CatagoryField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_CatagoryField, value) != true)) {
                    this.Product_CatagoryField = value;
                    this.RaisePropertyChanged("Product_Catagory");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=54)]
        public string Note_Product_Rating {
            get {
                return this.Note_Product_RatingField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Product_RatingField, value) != true)) {
                    this.Note_Product_RatingField = value;
                    this.RaisePropertyChanged("Note_Product_Rating");
                }
            }
        }
        
        /// <summary>
        /// Open_Date and Close_Date are independent DateTime members. Nothing enforces that one
        /// comes before the other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=55)]
        public System.DateTime Open_Date {
            get {
                return this.Open_DateField;
            }
            set {
                if ((this.Open_DateField.Equals(value) != true)) {
                    this.Open_DateField = value;
                    this.RaisePropertyChanged("Open_Date");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=56)]
        public System.DateTime Close_Date {
            get {
                return this.Close_DateField;
            }
            set {
                if ((this.Close_DateField.Equals(value) != true)) {
                    this.Close_DateField = value;
                    this.RaisePropertyChanged("Close_Date");
                }
            }
        }
        
        /// <summary>
        /// The lower-case c is part of the element name. XML names are case-sensitive, so an
        /// element spelt Option_Cut would not match this member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=57)]
        public string Option_cut {
            get {
                return this.Option_cutField;
            }
            set {
                if ((object.ReferenceEquals(this.Option_cutField, value) != true)) {
                    this.Option_cutField = value;
                    this.RaisePropertyChanged("Option_cut");
                }
            }
        }
        
        /// <summary>
        /// Held as a string rather than a DateTime or TimeSpan, so no time parsing or time-zone
        /// handling happens here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=58)]
        public string CutOff_Time {
            get {
                return this.CutOff_TimeField;
            }
            set {
                if ((object.ReferenceEquals(this.CutOff_TimeField, value) != true)) {
                    this.CutOff_TimeField = value;
                    this.RaisePropertyChanged("CutOff_Time");
                }
            }
        }
        
        /// <summary>
        /// An offset kept as text; any arithmetic on it is up to the caller.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=59)]
        public string Note_Issuer_Date_Offset {
            get {
                return this.Note_Issuer_Date_OffsetField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Issuer_Date_OffsetField, value) != true)) {
                    this.Note_Issuer_Date_OffsetField = value;
                    this.RaisePropertyChanged("Note_Issuer_Date_Offset");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=60)]
        public string Strategy_Code {
            get {
                return this.Strategy_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Strategy_CodeField, value) != true)) {
                    this.Strategy_CodeField = value;
                    this.RaisePropertyChanged("Strategy_Code");
                }
            }
        }
        
        /// <summary>
        /// A double. The class does not check it against Minimum_Issue_Size, Maximum_Issue_Size or
        /// the tolerance amounts.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=61)]
        public double Minimum_Investment_Amount {
            get {
                return this.Minimum_Investment_AmountField;
            }
            set {
                if ((this.Minimum_Investment_AmountField.Equals(value) != true)) {
                    this.Minimum_Investment_AmountField = value;
                    this.RaisePropertyChanged("Minimum_Investment_Amount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=62)]
        public double Minimum_Issue_Size {
            get {
                return this.Minimum_Issue_SizeField;
            }
            set {
                if ((this.Minimum_Issue_SizeField.Equals(value) != true)) {
                    this.Minimum_Issue_SizeField = value;
                    this.RaisePropertyChanged("Minimum_Issue_Size");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=63)]
        public double PerUnit_Equivalent_Amount {
            get {
                return this.PerUnit_Equivalent_AmountField;
            }
            set {
                if ((this.PerUnit_Equivalent_AmountField.Equals(value) != true)) {
                    this.PerUnit_Equivalent_AmountField = value;
                    this.RaisePropertyChanged("PerUnit_Equivalent_Amount");
                }
            }
        }
        
        /// <summary>
        /// A limit held as a string. Nothing in this class enforces it when orders are counted.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=64)]
        public string Max_Orders_Per_Product {
            get {
                return this.Max_Orders_Per_ProductField;
            }
            set {
                if ((object.ReferenceEquals(this.Max_Orders_Per_ProductField, value) != true)) {
                    this.Max_Orders_Per_ProductField = value;
                    this.RaisePropertyChanged("Max_Orders_Per_Product");
                }
            }
        }
        
        /// <summary>
        /// The only size limit stored as float; see the rounding example at its backing field.
        /// Values above about 16.7 million lose whole units.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=65)]
        public float Maximum_Issue_Size {
            get {
                return this.Maximum_Issue_SizeField;
            }
            set {
                if ((this.Maximum_Issue_SizeField.Equals(value) != true)) {
                    this.Maximum_Issue_SizeField = value;
                    this.RaisePropertyChanged("Maximum_Issue_Size");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=66)]
        public string Remarks {
            get {
                return this.RemarksField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarksField, value) != true)) {
                    this.RemarksField = value;
                    this.RaisePropertyChanged("Remarks");
                }
            }
        }
        
        /// <summary>
        /// Nothing here enforces that the minimum tolerance is at most the maximum tolerance. Both
        /// are stored and sent as given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=67)]
        public double Minimum_Tolerence_Amount {
            get {
                return this.Minimum_Tolerence_AmountField;
            }
            set {
                if ((this.Minimum_Tolerence_AmountField.Equals(value) != true)) {
                    this.Minimum_Tolerence_AmountField = value;
                    this.RaisePropertyChanged("Minimum_Tolerence_Amount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=68)]
        public double Maximum_Tolerence_Amount {
            get {
                return this.Maximum_Tolerence_AmountField;
            }
            set {
                if ((this.Maximum_Tolerence_AmountField.Equals(value) != true)) {
                    this.Maximum_Tolerence_AmountField = value;
                    this.RaisePropertyChanged("Maximum_Tolerence_Amount");
                }
            }
        }
        
        /// <summary>
        /// Kept as text, not as a number or a bool.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=69)]
        public string Trigger_Amount_Warning {
            get {
                return this.Trigger_Amount_WarningField;
            }
            set {
                if ((object.ReferenceEquals(this.Trigger_Amount_WarningField, value) != true)) {
                    this.Trigger_Amount_WarningField = value;
                    this.RaisePropertyChanged("Trigger_Amount_Warning");
                }
            }
        }
        
        /// <summary>
        /// The lower-case c in the name differs from the capital C in Ccy2_notional. Element names
        /// are case-sensitive, so an incoming Ccy1_notional element would not fill this member, and
        /// because the member is required, reading would fail.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=70)]
        public double ccy1_notional {
            get {
                return this.ccy1_notionalField;
            }
            set {
                if ((this.ccy1_notionalField.Equals(value) != true)) {
                    this.ccy1_notionalField = value;
                    this.RaisePropertyChanged("ccy1_notional");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=71)]
        public double Ccy2_notional {
            get {
                return this.Ccy2_notionalField;
            }
            set {
                if ((this.Ccy2_notionalField.Equals(value) != true)) {
                    this.Ccy2_notionalField = value;
                    this.RaisePropertyChanged("Ccy2_notional");
                }
            }
        }
        
        /// <summary>
        /// Ccy1 and Ccy2 are plain strings beside the two notional doubles. No pairing between each
        /// currency and its amount is checked.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=72)]
        public string Ccy1 {
            get {
                return this.Ccy1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Ccy1Field, value) != true)) {
                    this.Ccy1Field = value;
                    this.RaisePropertyChanged("Ccy1");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=73)]
        public string Ccy2 {
            get {
                return this.Ccy2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Ccy2Field, value) != true)) {
                    this.Ccy2Field = value;
                    this.RaisePropertyChanged("Ccy2");
                }
            }
        }
        
        /// <summary>
        /// The lower-case t is part of the element name and must match the peer's contract exactly.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=74)]
        public double tax_Amount {
            get {
                return this.tax_AmountField;
            }
            set {
                if ((this.tax_AmountField.Equals(value) != true)) {
                    this.tax_AmountField = value;
                    this.RaisePropertyChanged("tax_Amount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=75)]
        public double Note_Ccy_Profit {
            get {
                return this.Note_Ccy_ProfitField;
            }
            set {
                if ((this.Note_Ccy_ProfitField.Equals(value) != true)) {
                    this.Note_Ccy_ProfitField = value;
                    this.RaisePropertyChanged("Note_Ccy_Profit");
                }
            }
        }
        
        /// <summary>
        /// Free text; nothing restricts it to a fixed set of values.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=76)]
        public string Order_Entry_Type {
            get {
                return this.Order_Entry_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Order_Entry_TypeField, value) != true)) {
                    this.Order_Entry_TypeField = value;
                    this.RaisePropertyChanged("Order_Entry_Type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=77)]
        public string Product_Name {
            get {
                return this.Product_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_NameField, value) != true)) {
                    this.Product_NameField = value;
                    this.RaisePropertyChanged("Product_Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=78)]
        public double Dealer_Price {
            get {
                return this.Dealer_PriceField;
            }
            set {
                if ((this.Dealer_PriceField.Equals(value) != true)) {
                    this.Dealer_PriceField = value;
                    this.RaisePropertyChanged("Dealer_Price");
                }
            }
        }
        
        /// <summary>
        /// A spread held as a string, while Dealer_Price and Customer_Price are doubles. Any
        /// conversion belongs to the caller.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=79)]
        public string Profit_Spread_PA {
            get {
                return this.Profit_Spread_PAField;
            }
            set {
                if ((object.ReferenceEquals(this.Profit_Spread_PAField, value) != true)) {
                    this.Profit_Spread_PAField = value;
                    this.RaisePropertyChanged("Profit_Spread_PA");
                }
            }
        }
        
        /// <summary>
        /// Lower-case at in the element name; DateTime comparison here ignores Kind, as for the
        /// other dates.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=80)]
        public System.DateTime Created_at {
            get {
                return this.Created_atField;
            }
            set {
                if ((this.Created_atField.Equals(value) != true)) {
                    this.Created_atField = value;
                    this.RaisePropertyChanged("Created_at");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=81)]
        public string NM_Watch_Level_Market {
            get {
                return this.NM_Watch_Level_MarketField;
            }
            set {
                if ((object.ReferenceEquals(this.NM_Watch_Level_MarketField, value) != true)) {
                    this.NM_Watch_Level_MarketField = value;
                    this.RaisePropertyChanged("NM_Watch_Level_Market");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=82)]
        public string NM_Watch_Level_Target {
            get {
                return this.NM_Watch_Level_TargetField;
            }
            set {
                if ((object.ReferenceEquals(this.NM_Watch_Level_TargetField, value) != true)) {
                    this.NM_Watch_Level_TargetField = value;
                    this.RaisePropertyChanged("NM_Watch_Level_Target");
                }
            }
        }
        
        /// <summary>
        /// Collateralised_YN, Collateralised_By and Collateralised_At are set separately. Setting
        /// the flag does not fill the other two, and the date stays at DateTime.MinValue until it
        /// is assigned.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=83)]
        public string Collateralised_YN {
            get {
                return this.Collateralised_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Collateralised_YNField, value) != true)) {
                    this.Collateralised_YNField = value;
                    this.RaisePropertyChanged("Collateralised_YN");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=84)]
        public string Collateralised_By {
            get {
                return this.Collateralised_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Collateralised_ByField, value) != true)) {
                    this.Collateralised_ByField = value;
                    this.RaisePropertyChanged("Collateralised_By");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=85)]
        public System.DateTime Collateralised_At {
            get {
                return this.Collateralised_AtField;
            }
            set {
                if ((this.Collateralised_AtField.Equals(value) != true)) {
                    this.Collateralised_AtField = value;
                    this.RaisePropertyChanged("Collateralised_At");
                }
            }
        }
        
        /// <summary>
        /// Text that is serialized whatever the other flags hold; this class ties it to no status
        /// member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=86)]
        public string Deletion_Reason {
            get {
                return this.Deletion_ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.Deletion_ReasonField, value) != true)) {
                    this.Deletion_ReasonField = value;
                    this.RaisePropertyChanged("Deletion_Reason");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=87)]
        public string Restructured_YN {
            get {
                return this.Restructured_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Restructured_YNField, value) != true)) {
                    this.Restructured_YNField = value;
                    this.RaisePropertyChanged("Restructured_YN");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=88)]
        public string Template_Instance {
            get {
                return this.Template_InstanceField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_InstanceField, value) != true)) {
                    this.Template_InstanceField = value;
                    this.RaisePropertyChanged("Template_Instance");
                }
            }
        }
        
        /// <summary>
        /// Another DateTime that defaults to DateTime.MinValue. Nothing orders it against
        /// Trade_Date or the other dates.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=89)]
        public System.DateTime Start_Date {
            get {
                return this.Start_DateField;
            }
            set {
                if ((this.Start_DateField.Equals(value) != true)) {
                    this.Start_DateField = value;
                    this.RaisePropertyChanged("Start_Date");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=90)]
        public string Transferable_YN_Flag {
            get {
                return this.Transferable_YN_FlagField;
            }
            set {
                if ((object.ReferenceEquals(this.Transferable_YN_FlagField, value) != true)) {
                    this.Transferable_YN_FlagField = value;
                    this.RaisePropertyChanged("Transferable_YN_Flag");
                }
            }
        }
        
        /// <summary>
        /// An int that defaults to 0 and is always sent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=91)]
        public int ND_PC_Product_ID {
            get {
                return this.ND_PC_Product_IDField;
            }
            set {
                if ((this.ND_PC_Product_IDField.Equals(value) != true)) {
                    this.ND_PC_Product_IDField = value;
                    this.RaisePropertyChanged("ND_PC_Product_ID");
                }
            }
        }
        
        /// <summary>
        /// The only bool member. Since it is required and never null, the receiver always gets true
        /// or false.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=92)]
        public bool ProductMode {
            get {
                return this.ProductModeField;
            }
            set {
                // bool.Equals compares values, so assigning false to a fresh instance raises
                // nothing, and the first event fires only when the value becomes true.
                if ((this.ProductModeField.Equals(value) != true)) {
                    this.ProductModeField = value;
                    this.RaisePropertyChanged("ProductMode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=93)]
        public string Deal_Type {
            get {
                return this.Deal_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Deal_TypeField, value) != true)) {
                    this.Deal_TypeField = value;
                    this.RaisePropertyChanged("Deal_Type");
                }
            }
        }
        
        /// <summary>
        /// A string, unlike the int Parent_PO_ID. Null, empty and any text are accepted.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=94)]
        public string Parent_Deal_ID {
            get {
                return this.Parent_Deal_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Parent_Deal_IDField, value) != true)) {
                    this.Parent_Deal_IDField = value;
                    this.RaisePropertyChanged("Parent_Deal_ID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=95)]
        public string Note_Ref {
            get {
                return this.Note_RefField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_RefField, value) != true)) {
                    this.Note_RefField = value;
                    this.RaisePropertyChanged("Note_Ref");
                }
            }
        }
        
        /// <summary>
        /// Status held as free text; no transitions between values are enforced here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=96)]
        public string Order_Status {
            get {
                return this.Order_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.Order_StatusField, value) != true)) {
                    this.Order_StatusField = value;
                    this.RaisePropertyChanged("Order_Status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=97)]
        public string Reference_Number {
            get {
                return this.Reference_NumberField;
            }
            set {
                if ((object.ReferenceEquals(this.Reference_NumberField, value) != true)) {
                    this.Reference_NumberField = value;
                    this.RaisePropertyChanged("Reference_Number");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=98)]
        public string Verified_YN {
            get {
                return this.Verified_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Verified_YNField, value) != true)) {
                    this.Verified_YNField = value;
                    this.RaisePropertyChanged("Verified_YN");
                }
            }
        }
        
        /// <summary>
        /// Named with YNFlag, unlike the other _YN members; the exact name is the element name on
        /// the wire.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=99)]
        public string Active_YNFlag {
            get {
                return this.Active_YNFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.Active_YNFlagField, value) != true)) {
                    this.Active_YNFlagField = value;
                    this.RaisePropertyChanged("Active_YNFlag");
                }
            }
        }
        
        /// <summary>
        /// Highest Order value. A member added later needs an Order above 100 to be written after
        /// this one; members that share an Order are written alphabetically among themselves.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=100)]
        public string BookId {
            get {
                return this.BookIdField;
            }
            set {
                if ((object.ReferenceEquals(this.BookIdField, value) != true)) {
                    this.BookIdField = value;
                    this.RaisePropertyChanged("BookId");
                }
            }
        }
        
        /// <summary>
        /// Handlers are invoked synchronously inside the setter that changed the value, after the
        /// backing field has been updated. This instance holds a reference to each subscriber until
        /// that subscriber removes itself.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected, so a derived class can raise notifications for its own properties. The name
        /// passed in is forwarded unchanged and is not checked against the properties of this
        /// class.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local means a handler removed on another thread between
            // the null check and the call cannot leave a null reference to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers, the call is skipped and the setter still stores the value.
            if ((propertyChanged != null)) {
                // Builds a new event-args object for each change and passes this instance as the
                // sender, so one handler can serve many deals and use the sender to tell them
                // apart.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

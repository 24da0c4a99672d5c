/*
 * Defines the shape of a pricing request exchanged through WCF data contract serialization. It is
 * a flat set of text, numeric and flag values that the caller fills in and the serializer writes
 * as XML, using the contract name and namespace set on the class. Each value lives in a private
 * backing field. Each public property reads that field directly, and its setter writes the field
 * only when the new value differs, then reports the change through RaisePropertyChanged and the
 * PropertyChanged event. No property validates, parses or cross-checks another, so keeping
 * barriers, strike, dates and currencies consistent is up to whoever builds or reads the request.
 */
namespace PelroRio.Service.PremiumCalculations.FXO_BestPriceLP {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="RequestParameters", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.FXOBestPrice")]
    public partial class RequestParameters : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps formatters that honor SerializableAttribute from persisting the
        /// extension bag. The data contract serializer does not read this field directly; it fills
        /// and writes the bag through the IExtensibleDataObject interface via ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets a formatter that honors SerializableAttribute accept a stream that
        /// lacks this field and leave it at its default instead of failing. This holds for every
        /// backing field below, so defaults matter: null for strings, 0 for double and int, false
        /// for bool.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AlternateCurrencyField;
        
        /// <summary>
        /// This is a plain double, so an amount that was never sent and an amount of exactly 0 look
        /// the same after deserialization. A reader cannot tell the two apart from this class
        /// alone.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double AmountInAlternateCurrencyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double AmountInDepositCurrencyField;
        
        /// <summary>
        /// The spelling BTB_Protfolio_Code is part of the wire contract. The property's DataMember
        /// sets no Name, so the XML element takes the property name, and renaming the property
        /// would stop incoming values from binding.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BTB_Protfolio_CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarrierTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BuySellField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CIF_CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CallPutField;
        
        /// <summary>
        /// The default is false. A request that omits this member deserializes the same as one that
        /// sends false explicitly.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CheckOnlyRFQField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CurrencyPairField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DCDRFQIDField;
        
        /// <summary>
        /// Deal_Rate2 is held as text, not as a number. Nothing here parses or checks it, so the
        /// expected format is agreed only between the producer and the consumer of the request.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Deal_Rate2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DepositCurrencyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EntityIdField;
        
        /// <summary>
        /// FixingDate, like MaturityDate, TradeDate and ValueDate, is a string rather than a date
        /// type. No culture, format or ordering rule between these dates is applied here.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FixingDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string GroupKeyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IgnoreValidTillField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IndicativeQuoteField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InternalLPIDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsMetalField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KnockIn_StyleField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KnockOut_StyleField;
        
        /// <summary>
        /// LowerBarrier and UpperBarrier are independent doubles. Nothing checks that lower is at
        /// most upper, or that either is set at all, so an unset barrier reads as 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double LowerBarrierField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MarketPremiumField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MarketPremiumAmountField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Marketer_CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MaturityDateField;
        
        /// <summary>
        /// The timeout and TTL counters are ints with no range check. Zero or negative values are
        /// stored exactly as given.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxQuoteTimeOutField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MaxTTLField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MinQuoteTimeOutForFirstQuoteRFQField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MinQuoteValidityPeriodRFQField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NDFFlagField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NoteMasterIDField;
        
        /// <summary>
        /// NotionalInPremCcy is text, while AmountInAlternateCurrency and AmountInDepositCurrency
        /// are doubles. Code that compares or converts between them has to parse this one itself.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NotionalInPremCcyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OptionCutField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Parant_DCDRFQIDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PremCurrencyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceProviderDetailsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RMMarginPercentageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettlementCcyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SolveForField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Strategy_CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double StrikeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TenorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TradeDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double UpperBarrierField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseMaxTTLField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserIDField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueDateField;
        
        /// <summary>
        /// The lowercase name still becomes the wire element name as written. Under ordinal
        /// ordering it sorts after all the uppercase names, so it is serialized last.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool blnIsMultiLegField;
        
        /// <summary>
        /// Browsable(false) hides this member from property grids and designers. ExtensionData is
        /// not a data member, so it never appears as an element itself.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            // The get and set here are plain, with no change check or notification, unlike every
            // data member property below.
            get {
                return this.extensionDataField;
            }
            // The serializer stores here any members found in incoming XML that this contract does
            // not declare. When the same instance is serialized again, they are written back out.
            // Replacing or clearing the value drops them from the next outgoing message.
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// The DataMember sets no Name, Order or IsRequired. The element name is therefore the
        /// property name, members are written in alphabetical ordinal order, and a missing element
        /// is not an error but leaves the field at its default.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AlternateCurrency {
            get {
                return this.AlternateCurrencyField;
            }
            set {
                // Strings are compared by reference, not by content. Assigning the literal "USD"
                // twice passes the same interned instance, so only the first assignment raises an
                // event. Assigning "USD" built at runtime is a different instance, so it raises
                // again even though the text is equal.
                if ((object.ReferenceEquals(this.AlternateCurrencyField, value) != true)) {
                    this.AlternateCurrencyField = value;
                    // The event fires after the field is written, so a handler that reads the
                    // property sees the new value. If a handler throws, the exception leaves the
                    // setter but the field keeps the new value.
                    this.RaisePropertyChanged("AlternateCurrency");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double AmountInAlternateCurrency {
            get {
                return this.AmountInAlternateCurrencyField;
            }
            set {
                // Double.Equals decides whether to notify. 1.25 followed by 1.25 raises nothing.
                // 0.0 followed by -0.0 also raises nothing, because they compare equal. NaN
                // followed by NaN raises nothing, because Double.Equals treats NaN as equal to
                // itself, unlike the == operator.
                if ((this.AmountInAlternateCurrencyField.Equals(value) != true)) {
                    this.AmountInAlternateCurrencyField = value;
                    this.RaisePropertyChanged("AmountInAlternateCurrency");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double AmountInDepositCurrency {
            get {
                return this.AmountInDepositCurrencyField;
            }
            set {
                // A change here does not update AmountInAlternateCurrency or any other amount.
                // Each amount is stored separately and never derived from another.
                if ((this.AmountInDepositCurrencyField.Equals(value) != true)) {
                    this.AmountInDepositCurrencyField = value;
                    this.RaisePropertyChanged("AmountInDepositCurrency");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BTB_Protfolio_Code {
            get {
                return this.BTB_Protfolio_CodeField;
            }
            set {
                // Setting null when the field is already null is the same reference, so no event
                // is raised. Setting null over a non-null value raises one event.
                if ((object.ReferenceEquals(this.BTB_Protfolio_CodeField, value) != true)) {
                    this.BTB_Protfolio_CodeField = value;
                    this.RaisePropertyChanged("BTB_Protfolio_Code");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BarrierType {
            get {
                return this.BarrierTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.BarrierTypeField, value) != true)) {
                    this.BarrierTypeField = value;
                    this.RaisePropertyChanged("BarrierType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string BuySell {
            get {
                return this.BuySellField;
            }
            set {
                // BuySell and CallPut are free text. No allowed set of values is enforced here, so
                // any string, including empty, is stored and serialized.
                if ((object.ReferenceEquals(this.BuySellField, value) != true)) {
                    this.BuySellField = value;
                    this.RaisePropertyChanged("BuySell");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CIF_Code {
            get {
                return this.CIF_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CIF_CodeField, value) != true)) {
                    this.CIF_CodeField = value;
                    this.RaisePropertyChanged("CIF_Code");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CallPut {
            get {
                return this.CallPutField;
            }
            set {
                if ((object.ReferenceEquals(this.CallPutField, value) != true)) {
                    this.CallPutField = value;
                    this.RaisePropertyChanged("CallPut");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool CheckOnlyRFQ {
            get {
                return this.CheckOnlyRFQField;
            }
            set {
                // For bools the check reduces to whether the value flips. Setting true twice
                // raises a single event.
                if ((this.CheckOnlyRFQField.Equals(value) != true)) {
                    this.CheckOnlyRFQField = value;
                    this.RaisePropertyChanged("CheckOnlyRFQ");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CurrencyPair {
            get {
                return this.CurrencyPairField;
            }
            set {
                // CurrencyPair, DepositCurrency, AlternateCurrency, PremCurrency and SettlementCcy
                // are all set independently. Changing one never updates or checks the others.
                if ((object.ReferenceEquals(this.CurrencyPairField, value) != true)) {
                    this.CurrencyPairField = value;
                    this.RaisePropertyChanged("CurrencyPair");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DCDRFQID {
            get {
                return this.DCDRFQIDField;
            }
            set {
                // DCDRFQID and Parant_DCDRFQID are separate strings. No link between them is kept
                // by this class, and setting one leaves the other untouched.
                if ((object.ReferenceEquals(this.DCDRFQIDField, value) != true)) {
                    this.DCDRFQIDField = value;
                    this.RaisePropertyChanged("DCDRFQID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Deal_Rate2 {
            get {
                return this.Deal_Rate2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Deal_Rate2Field, value) != true)) {
                    this.Deal_Rate2Field = value;
                    this.RaisePropertyChanged("Deal_Rate2");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DepositCurrency {
            get {
                return this.DepositCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.DepositCurrencyField, value) != true)) {
                    this.DepositCurrencyField = value;
                    this.RaisePropertyChanged("DepositCurrency");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EntityId {
            get {
                return this.EntityIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EntityIdField, value) != true)) {
                    this.EntityIdField = value;
                    this.RaisePropertyChanged("EntityId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FixingDate {
            get {
                return this.FixingDateField;
            }
            set {
                if ((object.ReferenceEquals(this.FixingDateField, value) != true)) {
                    this.FixingDateField = value;
                    this.RaisePropertyChanged("FixingDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupKey {
            get {
                return this.GroupKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.GroupKeyField, value) != true)) {
                    this.GroupKeyField = value;
                    this.RaisePropertyChanged("GroupKey");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IgnoreValidTill {
            get {
                return this.IgnoreValidTillField;
            }
            set {
                // IgnoreValidTill is stored and sent as given. It has no effect inside this class.
                if ((this.IgnoreValidTillField.Equals(value) != true)) {
                    this.IgnoreValidTillField = value;
                    this.RaisePropertyChanged("IgnoreValidTill");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IndicativeQuote {
            get {
                return this.IndicativeQuoteField;
            }
            set {
                if ((object.ReferenceEquals(this.IndicativeQuoteField, value) != true)) {
                    this.IndicativeQuoteField = value;
                    this.RaisePropertyChanged("IndicativeQuote");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InternalLPID {
            get {
                return this.InternalLPIDField;
            }
            set {
                if ((object.ReferenceEquals(this.InternalLPIDField, value) != true)) {
                    this.InternalLPIDField = value;
                    this.RaisePropertyChanged("InternalLPID");
                }
            }
        }
        
        /// <summary>
        /// IsMetal is a string even though it reads like a flag, unlike the bool members
        /// CheckOnlyRFQ, IgnoreValidTill, UseMaxTTL and blnIsMultiLeg. Its accepted spellings are
        /// not defined here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string IsMetal {
            get {
                return this.IsMetalField;
            }
            set {
                if ((object.ReferenceEquals(this.IsMetalField, value) != true)) {
                    this.IsMetalField = value;
                    this.RaisePropertyChanged("IsMetal");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string KnockIn_Style {
            get {
                return this.KnockIn_StyleField;
            }
            set {
                // KnockIn_Style and KnockOut_Style, like BarrierType, are free-form strings with
                // no cross-check against the barrier values.
                if ((object.ReferenceEquals(this.KnockIn_StyleField, value) != true)) {
                    this.KnockIn_StyleField = value;
                    this.RaisePropertyChanged("KnockIn_Style");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string KnockOut_Style {
            get {
                return this.KnockOut_StyleField;
            }
            set {
                if ((object.ReferenceEquals(this.KnockOut_StyleField, value) != true)) {
                    this.KnockOut_StyleField = value;
                    this.RaisePropertyChanged("KnockOut_Style");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double LowerBarrier {
            get {
                return this.LowerBarrierField;
            }
            set {
                if ((this.LowerBarrierField.Equals(value) != true)) {
                    this.LowerBarrierField = value;
                    this.RaisePropertyChanged("LowerBarrier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MarketPremium {
            get {
                return this.MarketPremiumField;
            }
            set {
                // MarketPremium and MarketPremiumAmount are separate text values. Neither is
                // derived from the other or from Strike or the amounts.
                if ((object.ReferenceEquals(this.MarketPremiumField, value) != true)) {
                    this.MarketPremiumField = value;
                    this.RaisePropertyChanged("MarketPremium");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MarketPremiumAmount {
            get {
                return this.MarketPremiumAmountField;
            }
            set {
                if ((object.ReferenceEquals(this.MarketPremiumAmountField, value) != true)) {
                    this.MarketPremiumAmountField = value;
                    this.RaisePropertyChanged("MarketPremiumAmount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Marketer_Code {
            get {
                return this.Marketer_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Marketer_CodeField, value) != true)) {
                    this.Marketer_CodeField = value;
                    this.RaisePropertyChanged("Marketer_Code");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string MaturityDate {
            get {
                return this.MaturityDateField;
            }
            set {
                if ((object.ReferenceEquals(this.MaturityDateField, value) != true)) {
                    this.MaturityDateField = value;
                    this.RaisePropertyChanged("MaturityDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxQuoteTimeOut {
            get {
                return this.MaxQuoteTimeOutField;
            }
            set {
                if ((this.MaxQuoteTimeOutField.Equals(value) != true)) {
                    this.MaxQuoteTimeOutField = value;
                    this.RaisePropertyChanged("MaxQuoteTimeOut");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MaxTTL {
            get {
                return this.MaxTTLField;
            }
            set {
                // MaxTTL and UseMaxTTL are not tied together. Setting UseMaxTTL to true leaves
                // MaxTTL at whatever it was, which is 0 if it was never set.
                if ((this.MaxTTLField.Equals(value) != true)) {
                    this.MaxTTLField = value;
                    this.RaisePropertyChanged("MaxTTL");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MinQuoteTimeOutForFirstQuoteRFQ {
            get {
                return this.MinQuoteTimeOutForFirstQuoteRFQField;
            }
            set {
                if ((this.MinQuoteTimeOutForFirstQuoteRFQField.Equals(value) != true)) {
                    this.MinQuoteTimeOutForFirstQuoteRFQField = value;
                    this.RaisePropertyChanged("MinQuoteTimeOutForFirstQuoteRFQ");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MinQuoteValidityPeriodRFQ {
            get {
                return this.MinQuoteValidityPeriodRFQField;
            }
            set {
                // Like the other int members, equal values compare equal by value. Setting 30
                // twice raises one event.
                if ((this.MinQuoteValidityPeriodRFQField.Equals(value) != true)) {
                    this.MinQuoteValidityPeriodRFQField = value;
                    this.RaisePropertyChanged("MinQuoteValidityPeriodRFQ");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NDFFlag {
            get {
                return this.NDFFlagField;
            }
            set {
                if ((object.ReferenceEquals(this.NDFFlagField, value) != true)) {
                    this.NDFFlagField = value;
                    this.RaisePropertyChanged("NDFFlag");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NoteMasterID {
            get {
                return this.NoteMasterIDField;
            }
            set {
                if ((object.ReferenceEquals(this.NoteMasterIDField, value) != true)) {
                    this.NoteMasterIDField = value;
                    this.RaisePropertyChanged("NoteMasterID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string NotionalInPremCcy {
            get {
                return this.NotionalInPremCcyField;
            }
            set {
                if ((object.ReferenceEquals(this.NotionalInPremCcyField, value) != true)) {
                    this.NotionalInPremCcyField = value;
                    this.RaisePropertyChanged("NotionalInPremCcy");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OptionCut {
            get {
                return this.OptionCutField;
            }
            set {
                if ((object.ReferenceEquals(this.OptionCutField, value) != true)) {
                    this.OptionCutField = value;
                    this.RaisePropertyChanged("OptionCut");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Parant_DCDRFQID {
            get {
                return this.Parant_DCDRFQIDField;
            }
            set {
                if ((object.ReferenceEquals(this.Parant_DCDRFQIDField, value) != true)) {
                    this.Parant_DCDRFQIDField = value;
                    this.RaisePropertyChanged("Parant_DCDRFQID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PremCurrency {
            get {
                return this.PremCurrencyField;
            }
            set {
                // PremCurrency takes part in no conversion here. Any relation between it and
                // NotionalInPremCcy is up to the code that uses the request.
                if ((object.ReferenceEquals(this.PremCurrencyField, value) != true)) {
                    this.PremCurrencyField = value;
                    this.RaisePropertyChanged("PremCurrency");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceProviderDetails {
            get {
                return this.PriceProviderDetailsField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceProviderDetailsField, value) != true)) {
                    this.PriceProviderDetailsField = value;
                    this.RaisePropertyChanged("PriceProviderDetails");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductType {
            get {
                return this.ProductTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductTypeField, value) != true)) {
                    this.ProductTypeField = value;
                    this.RaisePropertyChanged("ProductType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string RMMarginPercentage {
            get {
                return this.RMMarginPercentageField;
            }
            set {
                // RMMarginPercentage is text. Whether it is sent as "1.5" or "0.015", or with a
                // percent sign, is not decided or checked by this class.
                if ((object.ReferenceEquals(this.RMMarginPercentageField, value) != true)) {
                    this.RMMarginPercentageField = value;
                    this.RaisePropertyChanged("RMMarginPercentage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SettlementCcy {
            get {
                return this.SettlementCcyField;
            }
            set {
                if ((object.ReferenceEquals(this.SettlementCcyField, value) != true)) {
                    this.SettlementCcyField = value;
                    this.RaisePropertyChanged("SettlementCcy");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SolveFor {
            get {
                return this.SolveForField;
            }
            set {
                // SolveFor is an unconstrained string. Which of the other members it selects is
                // not interpreted here.
                if ((object.ReferenceEquals(this.SolveForField, value) != true)) {
                    this.SolveForField = value;
                    this.RaisePropertyChanged("SolveFor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Strike {
            get {
                return this.StrikeField;
            }
            set {
                // Strike follows the same double comparison as the other double members, so an
                // unset strike and a strike of 0 are indistinguishable and reassigning 0 raises
                // nothing.
                if ((this.StrikeField.Equals(value) != true)) {
                    this.StrikeField = value;
                    this.RaisePropertyChanged("Strike");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Tenor {
            get {
                return this.TenorField;
            }
            set {
                if ((object.ReferenceEquals(this.TenorField, value) != true)) {
                    this.TenorField = value;
                    this.RaisePropertyChanged("Tenor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string TradeDate {
            get {
                return this.TradeDateField;
            }
            set {
                // TradeDate is not compared with ValueDate, FixingDate or MaturityDate. A request
                // whose dates are out of order is stored and sent unchanged.
                if ((object.ReferenceEquals(this.TradeDateField, value) != true)) {
                    this.TradeDateField = value;
                    this.RaisePropertyChanged("TradeDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double UpperBarrier {
            get {
                return this.UpperBarrierField;
            }
            set {
                if ((this.UpperBarrierField.Equals(value) != true)) {
                    this.UpperBarrierField = value;
                    this.RaisePropertyChanged("UpperBarrier");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseMaxTTL {
            get {
                return this.UseMaxTTLField;
            }
            set {
                if ((this.UseMaxTTLField.Equals(value) != true)) {
                    this.UseMaxTTLField = value;
                    this.RaisePropertyChanged("UseMaxTTL");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserID {
            get {
                return this.UserIDField;
            }
            set {
                // UserID, EntityId, CIF_Code and Marketer_Code are plain strings with no format or
                // presence checks. A null value simply leaves the element at its null form on the
                // wire.
                if ((object.ReferenceEquals(this.UserIDField, value) != true)) {
                    this.UserIDField = value;
                    this.RaisePropertyChanged("UserID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ValueDate {
            get {
                return this.ValueDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueDateField, value) != true)) {
                    this.ValueDateField = value;
                    this.RaisePropertyChanged("ValueDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool blnIsMultiLeg {
            get {
                return this.blnIsMultiLegField;
            }
            set {
                // When the serializer fills a new instance it calls these setters, but no handler
                // can be subscribed yet, so no event reaches outside code during deserialization.
                if ((this.blnIsMultiLegField.Equals(value) != true)) {
                    this.blnIsMultiLegField = value;
                    this.RaisePropertyChanged("blnIsMultiLeg");
                }
            }
        }

        /// <summary>
        /// The event holds strong references to its handlers, so subscribers stay reachable for as
        /// long as this request object is.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected so derived partial or subclass code can raise notifications too. Listeners
        /// usually match on the exact name string, so each call site passes the literal name of its
        /// own property.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local means that a handler unsubscribing on another thread
            // between the null check and the call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // A new event-args object is created for each change, with this request as the
                // sender. Handlers run synchronously, in subscription order, on the thread that
                // called the setter.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

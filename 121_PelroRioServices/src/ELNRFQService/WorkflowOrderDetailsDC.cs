/*
 * Holds a flat record of named values that is exchanged with a remote service through the
 * DataContractSerializer. Each property is read and written under its own name inside one fixed
 * contract namespace, and any XML elements the serializer does not recognise are kept in
 * ExtensionData so they survive a read-then-write cycle. Sixty members are plain strings and four
 * are DateTime values; nothing here parses, validates or relates one value to another. Every
 * setter stores a changed value and then calls RaisePropertyChanged, which notifies
 * PropertyChanged subscribers such as bound views. No call order is required, and every member
 * starts at its type's default.
 */
namespace PelroRio.Services.ELNRFQService {
    
    
    /// <summary>
    /// The serializer takes the root element name and XML namespace from these two strings, not
    /// from the CLR class name or namespace. Renaming the class or moving it leaves the wire format
    /// unchanged, but editing either string stops it matching the payloads the other side writes
    /// and reads. SerializableAttribute below also allows formatter-based serialization of the
    /// private fields, as a second path that does not use the data contract.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="WorkflowOrderDetailsDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal class WorkflowOrderDetailsDC : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps this field out of formatter-based serialization only. After a
        /// formatter round trip it is null, so any unknown elements that an earlier
        /// DataContractSerializer read had captured are lost on that path. The
        /// DataContractSerializer reaches it through the ExtensionData property instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField, which every backing field below also carries, matters only for
        /// formatter-based deserialization. A stream that lacks this field still loads without an
        /// exception and leaves it at its default (null for strings). That lets streams written
        /// with fewer fields remain readable.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarrierMonitoringModeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Client_YieldField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_AveragePriceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_BestPrice_YNField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_PriceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_YieldField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CouponPercentageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_KOField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_NumberOfDaysAccrualField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OfferPriceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OrderCommentField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OrderTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_RM_MarginField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_StrikePercentageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UpfrontField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BarrierPercentageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BuySellField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CashCurrencyField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CouponBarrierField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CouponTypeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_EQO_Quantity_TypeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ExchangeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ExerciseTypeField;
        
        /// <summary>
        /// Being a value type, this field defaults to DateTime.MinValue, never null. A payload
        /// without this element therefore gives the same value as one that explicitly carries
        /// MinValue, and callers cannot tell the two apart from this object alone.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_ExpiryDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Fixed_CouponField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_FrequencyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_GuaranteedDurationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_GuaranteedDurationTypeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Issuer_Date_OffsetField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_LevelField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_ObservationFrequencyField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_TypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KOPercentageField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_LevelField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_TypeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_LeverageRatioField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_NoncallDurationField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Quanto_CurrencyField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuoteRequestIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RMNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SecuritySubTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SettlementTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_SettlmentDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SolveForField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StepDownField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StrikePercentageField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StrikeTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenorField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenorTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_TradeDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UpfrontField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LimitPrice1Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LimitPrice2Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LimitPrice3Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LimitPrice4Field;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime MaturityDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Order_StatusField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Ordered_QtyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_CODEField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RIC_CODEField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettlWeeksField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TotalSharesField;
        
        /// <summary>
        /// IExtensibleDataObject requires this property. On reading, the DataContractSerializer
        /// places every element it cannot map to a data member here. On writing, it emits them
        /// again, so a payload with extra members passes through this class without loss.
        /// Browsable(false) hides it from property grids and designers, and, unlike the data
        /// members, assigning it raises no PropertyChanged.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                // The getter returns the stored reference itself, so a copy made by assigning this
                // value to another instance shares the same captured data.
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// DataMember with no arguments makes the wire element name equal the property name, makes
        /// the element optional on read, and writes null or default values instead of omitting
        /// them. Members without an explicit Order are written in alphabetical order, so renaming a
        /// property changes both its element name and its position. The serializer handles it even
        /// though the property is internal.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string BarrierMonitoringMode {
            get {
                return this.BarrierMonitoringModeField;
            }
            set {
                // ReferenceEquals compares string identity, not content. Worked case: the field
                // holds "1.5" and a string built at run time with the same text "1.5" is assigned.
                // The references differ, so the field is overwritten and the event fires.
                // Assigning the very same instance, or null over null, does nothing and raises no
                // event.
                if ((object.ReferenceEquals(this.BarrierMonitoringModeField, value) != true)) {
                    this.BarrierMonitoringModeField = value;
                    // The name passed must match the property name exactly. Listeners that refresh
                    // by name, such as data bindings, would otherwise ignore the change or update
                    // the wrong member.
                    this.RaisePropertyChanged("BarrierMonitoringMode");
                }
            }
        }
        
        /// <summary>
        /// This member and EP_Client_Yield are separate data members with separate backing fields.
        /// Setting one never changes or notifies the other, so callers that want both in step must
        /// assign both.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Client_Yield {
            get {
                return this.Client_YieldField;
            }
            set {
                if ((object.ReferenceEquals(this.Client_YieldField, value) != true)) {
                    this.Client_YieldField = value;
                    this.RaisePropertyChanged("Client_Yield");
                }
            }
        }
        
        /// <summary>
        /// Numeric-looking values are kept as the text they arrive with, without culture
        /// conversion. "1,5" and "1.5" are stored exactly as given, and any parsing, with its
        /// failures on empty or malformed text, happens in the code that reads the property.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_AveragePrice {
            get {
                return this.EP_AveragePriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_AveragePriceField, value) != true)) {
                    this.EP_AveragePriceField = value;
                    this.RaisePropertyChanged("EP_AveragePrice");
                }
            }
        }

        /// <summary>
        /// The setter accepts any text, including an empty string or null, and nothing in this
        /// class restricts the value to a fixed set.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_BestPrice_YN {
            get {
                return this.EP_BestPrice_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BestPrice_YNField, value) != true)) {
                    this.EP_BestPrice_YNField = value;
                    this.RaisePropertyChanged("EP_BestPrice_YN");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Client_Price {
            get {
                return this.EP_Client_PriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Client_PriceField, value) != true)) {
                    this.EP_Client_PriceField = value;
                    this.RaisePropertyChanged("EP_Client_Price");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Client_Yield {
            get {
                return this.EP_Client_YieldField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Client_YieldField, value) != true)) {
                    this.EP_Client_YieldField = value;
                    this.RaisePropertyChanged("EP_Client_Yield");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CouponPercentage {
            get {
                return this.EP_CouponPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CouponPercentageField, value) != true)) {
                    this.EP_CouponPercentageField = value;
                    this.RaisePropertyChanged("EP_CouponPercentage");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_KO {
            get {
                return this.EP_KOField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KOField, value) != true)) {
                    this.EP_KOField = value;
                    this.RaisePropertyChanged("EP_KO");
                }
            }
        }

        /// <summary>
        /// A count arrives here as text, not as an integer, so no range check applies. A negative
        /// or non-numeric string is stored the same way as a valid one.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_NumberOfDaysAccrual {
            get {
                return this.EP_NumberOfDaysAccrualField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_NumberOfDaysAccrualField, value) != true)) {
                    this.EP_NumberOfDaysAccrualField = value;
                    this.RaisePropertyChanged("EP_NumberOfDaysAccrual");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OfferPrice {
            get {
                return this.EP_OfferPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OfferPriceField, value) != true)) {
                    this.EP_OfferPriceField = value;
                    this.RaisePropertyChanged("EP_OfferPrice");
                }
            }
        }
        
        /// <summary>
        /// Free text is stored untouched, with no trimming and no length limit applied by this
        /// class, and it is serialized as it stands.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OrderComment {
            get {
                return this.EP_OrderCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OrderCommentField, value) != true)) {
                    this.EP_OrderCommentField = value;
                    this.RaisePropertyChanged("EP_OrderComment");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OrderType {
            get {
                return this.EP_OrderTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OrderTypeField, value) != true)) {
                    this.EP_OrderTypeField = value;
                    this.RaisePropertyChanged("EP_OrderType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_RM_Margin {
            get {
                return this.EP_RM_MarginField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_RM_MarginField, value) != true)) {
                    this.EP_RM_MarginField = value;
                    this.RaisePropertyChanged("EP_RM_Margin");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_StrikePercentage {
            get {
                return this.EP_StrikePercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_StrikePercentageField, value) != true)) {
                    this.EP_StrikePercentageField = value;
                    this.RaisePropertyChanged("EP_StrikePercentage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Upfront {
            get {
                return this.EP_UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UpfrontField, value) != true)) {
                    this.EP_UpfrontField = value;
                    this.RaisePropertyChanged("EP_Upfront");
                }
            }
        }

        /// <summary>
        /// As with every string member, a null value is written to the wire as a nil element rather
        /// than being left out, because EmitDefaultValue keeps its default of true.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_BarrierPercentage {
            get {
                return this.ER_BarrierPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_BarrierPercentageField, value) != true)) {
                    this.ER_BarrierPercentageField = value;
                    this.RaisePropertyChanged("ER_BarrierPercentage");
                }
            }
        }
        
        /// <summary>
        /// This value is a plain string, not an enumeration, so the serializer passes through
        /// whatever text the other side sends, and unknown values never cause a deserialization
        /// error here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_BuySell {
            get {
                return this.ER_BuySellField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_BuySellField, value) != true)) {
                    this.ER_BuySellField = value;
                    this.RaisePropertyChanged("ER_BuySell");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CashCurrency {
            get {
                return this.ER_CashCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_CashCurrencyField, value) != true)) {
                    this.ER_CashCurrencyField = value;
                    this.RaisePropertyChanged("ER_CashCurrency");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponBarrier {
            get {
                return this.ER_CouponBarrierField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_CouponBarrierField, value) != true)) {
                    this.ER_CouponBarrierField = value;
                    this.RaisePropertyChanged("ER_CouponBarrier");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponType {
            get {
                return this.ER_CouponTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_CouponTypeField, value) != true)) {
                    this.ER_CouponTypeField = value;
                    this.RaisePropertyChanged("ER_CouponType");
                }
            }
        }

        /// <summary>
        /// The wire element name includes the underscores exactly as they appear in the property
        /// name, so the other side must use the same identifier.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_EQO_Quantity_Type {
            get {
                return this.ER_EQO_Quantity_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_EQO_Quantity_TypeField, value) != true)) {
                    this.ER_EQO_Quantity_TypeField = value;
                    this.RaisePropertyChanged("ER_EQO_Quantity_Type");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Exchange {
            get {
                return this.ER_ExchangeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_ExchangeField, value) != true)) {
                    this.ER_ExchangeField = value;
                    this.RaisePropertyChanged("ER_Exchange");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_ExerciseType {
            get {
                return this.ER_ExerciseTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_ExerciseTypeField, value) != true)) {
                    this.ER_ExerciseTypeField = value;
                    this.RaisePropertyChanged("ER_ExerciseType");
                }
            }
        }
        
        /// <summary>
        /// One of the four DateTime members. Their setters compare values rather than references,
        /// as the next setter shows.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_ExpiryDate {
            get {
                return this.ER_ExpiryDateField;
            }
            set {
                // DateTime.Equals compares only the tick count and ignores Kind. Worked case: the
                // field holds a Local time and a Utc time with the same ticks is assigned. Equals
                // returns true, so the new value is not stored, the field keeps its Local kind,
                // and no event fires.
                if ((this.ER_ExpiryDateField.Equals(value) != true)) {
                    this.ER_ExpiryDateField = value;
                    this.RaisePropertyChanged("ER_ExpiryDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Fixed_Coupon {
            get {
                return this.ER_Fixed_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Fixed_CouponField, value) != true)) {
                    this.ER_Fixed_CouponField = value;
                    this.RaisePropertyChanged("ER_Fixed_Coupon");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Frequency {
            get {
                return this.ER_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_FrequencyField, value) != true)) {
                    this.ER_FrequencyField = value;
                    this.RaisePropertyChanged("ER_Frequency");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_GuaranteedDuration {
            get {
                return this.ER_GuaranteedDurationField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_GuaranteedDurationField, value) != true)) {
                    this.ER_GuaranteedDurationField = value;
                    this.RaisePropertyChanged("ER_GuaranteedDuration");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_GuaranteedDurationType {
            get {
                return this.ER_GuaranteedDurationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_GuaranteedDurationTypeField, value) != true)) {
                    this.ER_GuaranteedDurationTypeField = value;
                    this.RaisePropertyChanged("ER_GuaranteedDurationType");
                }
            }
        }

        /// <summary>
        /// The offset is held as text only; nothing in this class applies it to ER_TradeDate,
        /// ER_SettlmentDate or any other date member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Issuer_Date_Offset {
            get {
                return this.ER_Issuer_Date_OffsetField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Issuer_Date_OffsetField, value) != true)) {
                    this.ER_Issuer_Date_OffsetField = value;
                    this.RaisePropertyChanged("ER_Issuer_Date_Offset");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Level {
            get {
                return this.ER_KI_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KI_LevelField, value) != true)) {
                    this.ER_KI_LevelField = value;
                    this.RaisePropertyChanged("ER_KI_Level");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_ObservationFrequency {
            get {
                return this.ER_KI_ObservationFrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KI_ObservationFrequencyField, value) != true)) {
                    this.ER_KI_ObservationFrequencyField = value;
                    this.RaisePropertyChanged("ER_KI_ObservationFrequency");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Type {
            get {
                return this.ER_KI_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KI_TypeField, value) != true)) {
                    this.ER_KI_TypeField = value;
                    this.RaisePropertyChanged("ER_KI_Type");
                }
            }
        }
        
        /// <summary>
        /// This member and ER_KO_Level have separate backing fields, and no consistency between
        /// them is enforced. Setting one leaves the other as it was.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KOPercentage {
            get {
                return this.ER_KOPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KOPercentageField, value) != true)) {
                    this.ER_KOPercentageField = value;
                    this.RaisePropertyChanged("ER_KOPercentage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Level {
            get {
                return this.ER_KO_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KO_LevelField, value) != true)) {
                    this.ER_KO_LevelField = value;
                    this.RaisePropertyChanged("ER_KO_Level");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Type {
            get {
                return this.ER_KO_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KO_TypeField, value) != true)) {
                    this.ER_KO_TypeField = value;
                    this.RaisePropertyChanged("ER_KO_Type");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_LeverageRatio {
            get {
                return this.ER_LeverageRatioField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_LeverageRatioField, value) != true)) {
                    this.ER_LeverageRatioField = value;
                    this.RaisePropertyChanged("ER_LeverageRatio");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_NoncallDuration {
            get {
                return this.ER_NoncallDurationField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_NoncallDurationField, value) != true)) {
                    this.ER_NoncallDurationField = value;
                    this.RaisePropertyChanged("ER_NoncallDuration");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Quanto_Currency {
            get {
                return this.ER_Quanto_CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Quanto_CurrencyField, value) != true)) {
                    this.ER_Quanto_CurrencyField = value;
                    this.RaisePropertyChanged("ER_Quanto_Currency");
                }
            }
        }

        /// <summary>
        /// This identifier is plain text compared by reference in the setter, so re-assigning an
        /// equal identifier read from a new payload still raises PropertyChanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuoteRequestId {
            get {
                return this.ER_QuoteRequestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_QuoteRequestIdField, value) != true)) {
                    this.ER_QuoteRequestIdField = value;
                    this.RaisePropertyChanged("ER_QuoteRequestId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RMName {
            get {
                return this.ER_RMNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_RMNameField, value) != true)) {
                    this.ER_RMNameField = value;
                    this.RaisePropertyChanged("ER_RMName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SecuritySubType {
            get {
                return this.ER_SecuritySubTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_SecuritySubTypeField, value) != true)) {
                    this.ER_SecuritySubTypeField = value;
                    this.RaisePropertyChanged("ER_SecuritySubType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SettlementType {
            get {
                return this.ER_SettlementTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_SettlementTypeField, value) != true)) {
                    this.ER_SettlementTypeField = value;
                    this.RaisePropertyChanged("ER_SettlementType");
                }
            }
        }
        
        /// <summary>
        /// The wire element name is this exact identifier, spelling included. Any rename changes
        /// the contract and stops values from matching the other side's element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_SettlmentDate {
            get {
                return this.ER_SettlmentDateField;
            }
            set {
                if ((this.ER_SettlmentDateField.Equals(value) != true)) {
                    this.ER_SettlmentDateField = value;
                    this.RaisePropertyChanged("ER_SettlmentDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SolveFor {
            get {
                return this.ER_SolveForField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_SolveForField, value) != true)) {
                    this.ER_SolveForField = value;
                    this.RaisePropertyChanged("ER_SolveFor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_StepDown {
            get {
                return this.ER_StepDownField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_StepDownField, value) != true)) {
                    this.ER_StepDownField = value;
                    this.RaisePropertyChanged("ER_StepDown");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_StrikePercentage {
            get {
                return this.ER_StrikePercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_StrikePercentageField, value) != true)) {
                    this.ER_StrikePercentageField = value;
                    this.RaisePropertyChanged("ER_StrikePercentage");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_StrikeType {
            get {
                return this.ER_StrikeTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_StrikeTypeField, value) != true)) {
                    this.ER_StrikeTypeField = value;
                    this.RaisePropertyChanged("ER_StrikeType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Tenor {
            get {
                return this.ER_TenorField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TenorField, value) != true)) {
                    this.ER_TenorField = value;
                    this.RaisePropertyChanged("ER_Tenor");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_TenorType {
            get {
                return this.ER_TenorTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TenorTypeField, value) != true)) {
                    this.ER_TenorTypeField = value;
                    this.RaisePropertyChanged("ER_TenorType");
                }
            }
        }
        
        /// <summary>
        /// None of the four date members is checked against another. For example, a trade date
        /// later than a settlement or maturity date is stored without complaint.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_TradeDate {
            get {
                return this.ER_TradeDateField;
            }
            set {
                if ((this.ER_TradeDateField.Equals(value) != true)) {
                    this.ER_TradeDateField = value;
                    this.RaisePropertyChanged("ER_TradeDate");
                }
            }
        }
        
        /// <summary>
        /// Like every member, this one starts as null on a new instance and stays null after
        /// reading a payload that lacks the element, because DataMember leaves IsRequired false.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Type {
            get {
                return this.ER_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TypeField, value) != true)) {
                    this.ER_TypeField = value;
                    this.RaisePropertyChanged("ER_Type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCode {
            get {
                return this.ER_UnderlyingCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_UnderlyingCodeField, value) != true)) {
                    this.ER_UnderlyingCodeField = value;
                    this.RaisePropertyChanged("ER_UnderlyingCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Upfront {
            get {
                return this.ER_UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_UpfrontField, value) != true)) {
                    this.ER_UpfrontField = value;
                    this.RaisePropertyChanged("ER_Upfront");
                }
            }
        }
        
        /// <summary>
        /// The four limit prices are independent slots, not a list. Unused slots stay null and are
        /// still written as nil elements, and filling slot 3 does not require slots 1 and 2.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string LimitPrice1 {
            get {
                return this.LimitPrice1Field;
            }
            set {
                if ((object.ReferenceEquals(this.LimitPrice1Field, value) != true)) {
                    this.LimitPrice1Field = value;
                    this.RaisePropertyChanged("LimitPrice1");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string LimitPrice2 {
            get {
                return this.LimitPrice2Field;
            }
            set {
                if ((object.ReferenceEquals(this.LimitPrice2Field, value) != true)) {
                    this.LimitPrice2Field = value;
                    this.RaisePropertyChanged("LimitPrice2");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string LimitPrice3 {
            get {
                return this.LimitPrice3Field;
            }
            set {
                if ((object.ReferenceEquals(this.LimitPrice3Field, value) != true)) {
                    this.LimitPrice3Field = value;
                    this.RaisePropertyChanged("LimitPrice3");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string LimitPrice4 {
            get {
                return this.LimitPrice4Field;
            }
            set {
                if ((object.ReferenceEquals(this.LimitPrice4Field, value) != true)) {
                    this.LimitPrice4Field = value;
                    this.RaisePropertyChanged("LimitPrice4");
                }
            }
        }
        
        /// <summary>
        /// A MaturityDate that was never set is still serialized, as DateTime.MinValue. The
        /// receiving side sees that value, not an absent element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime MaturityDate {
            get {
                return this.MaturityDateField;
            }
            set {
                if ((this.MaturityDateField.Equals(value) != true)) {
                    this.MaturityDateField = value;
                    this.RaisePropertyChanged("MaturityDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Order_Status {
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
        
        /// <summary>
        /// Ordered_Qty and TotalShares are separate strings. No arithmetic relation between them,
        /// or with the limit prices, is kept by this class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Ordered_Qty {
            get {
                return this.Ordered_QtyField;
            }
            set {
                if ((object.ReferenceEquals(this.Ordered_QtyField, value) != true)) {
                    this.Ordered_QtyField = value;
                    this.RaisePropertyChanged("Ordered_Qty");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_CODE {
            get {
                return this.PP_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_CODEField, value) != true)) {
                    this.PP_CODEField = value;
                    this.RaisePropertyChanged("PP_CODE");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string RIC_CODE {
            get {
                return this.RIC_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.RIC_CODEField, value) != true)) {
                    this.RIC_CODEField = value;
                    this.RaisePropertyChanged("RIC_CODE");
                }
            }
        }
        
        /// <summary>
        /// Held as text and not derived from, or used to derive, ER_SettlmentDate.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string SettlWeeks {
            get {
                return this.SettlWeeksField;
            }
            set {
                if ((object.ReferenceEquals(this.SettlWeeksField, value) != true)) {
                    this.SettlWeeksField = value;
                    this.RaisePropertyChanged("SettlWeeks");
                }
            }
        }

        /// <summary>
        /// The last data member alphabetically, so it is written last among the data members.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string TotalShares {
            get {
                return this.TotalSharesField;
            }
            set {
                if ((object.ReferenceEquals(this.TotalSharesField, value) != true)) {
                    this.TotalSharesField = value;
                    this.RaisePropertyChanged("TotalShares");
                }
            }
        }
        
        /// <summary>
        /// Standard INotifyPropertyChanged event. Subscribers are invoked synchronously from
        /// whichever thread runs a setter, and this object holds references to their handlers for
        /// as long as they stay subscribed.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected, so a derived class can raise change notifications for its own members through
        /// the same event. Each setter calls it only after updating its backing field, so a handler
        /// that reads the property sees the new value.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a NullReferenceException, because
            // the local copy is not affected.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers the method returns at once. A freshly constructed or freshly
            // deserialized instance starts this way until handlers are attached.
            if ((propertyChanged != null)) {
                // A new PropertyChangedEventArgs is created on every call. If a handler throws,
                // the exception propagates out of the calling setter even though the field has
                // already been overwritten, so the stored value stays changed.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

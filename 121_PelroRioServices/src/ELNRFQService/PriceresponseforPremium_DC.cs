/*
 * Carries one flat record of string values across a WCF data contract, for DataContractSerializer
 * to read and write by element name. Each internal property wraps a private string field. Its
 * setter stores a value only when the reference differs from the current one, then calls
 * RaisePropertyChanged with the property's own name so any PropertyChanged subscriber hears of the
 * change. Every data member is required and has no explicit Order, so elements are written and
 * expected in ordinal name order, and a missing element makes deserialization fail. Incoming
 * elements that match no member are kept in ExtensionData, so reading a message and writing it
 * back does not drop them.
 */
namespace PelroRio.Services.ELNRFQService {
    
    
    /// <summary>
    /// The contract Name and Namespace fix the element name and XML namespace used on the wire, so
    /// renaming the C# class leaves the message shape alone, while editing either string breaks
    /// agreement with the peer. When DataContract and Serializable are both present,
    /// DataContractSerializer follows the DataContract rules. Serializable only matters to
    /// field-based formatters, which walk the private fields directly and skip the NonSerialized
    /// one below. DebuggerStepThrough makes the debugger step over these accessors instead of into
    /// them.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PriceresponseforPremium_DC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal class PriceresponseforPremium_DC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Excluded from field-based formatters, so unknown elements captured here survive only a
        /// DataContractSerializer round trip. It stays null on a newly constructed instance until
        /// the serializer assigns it while reading.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Backing fields start as null. EmitDefaultValue is left at its default, so an unset
        /// member is still written as a nil element rather than omitted, and a peer that requires
        /// the element still finds it.
        /// </summary>
        private string EP_Abs_KI1Field;
        
        private string EP_Abs_KI2Field;
        
        private string EP_Abs_KI3Field;
        
        private string EP_Abs_KO1Field;
        
        private string EP_Abs_KO2Field;
        
        private string EP_Abs_KO3Field;
        
        private string EP_Abs_Strike1Field;
        
        private string EP_Abs_Strike2Field;
        
        private string EP_Abs_Strike3Field;
        
        private string EP_Acknowledged_AtField;
        
        private string EP_Acknowledged_ByField;
        
        private string EP_Active_YNField;
        
        private string EP_AdvReasonCodeField;
        
        private string EP_AutoExpired_YNField;
        
        private string EP_AveragePriceField;
        
        private string EP_BarrierMonitoringModeField;
        
        private string EP_BarrierPercentageField;
        
        private string EP_Barrier_TypeField;
        
        private string EP_BestPrice_YNField;
        
        private string EP_BidPriceField;
        
        private string EP_BuySellField;
        
        private string EP_Cancelled_AtField;
        
        private string EP_Cancelled_ByField;
        
        private string EP_CashCurrencyField;
        
        private string EP_CashOrderQuantityField;
        
        /// <summary>
        /// Holds its own text only; no code here converts EP_CashOrderQuantityField into this field
        /// or checks the two against each other.
        /// </summary>
        private string EP_CashOrderQuantity_USDEqField;
        
        private string EP_Client_PriceField;
        
        private string EP_Client_YieldField;
        
        private string EP_CouponPercentageField;
        
        private string EP_Created_AtField;
        
        private string EP_Created_ByField;
        
        private string EP_CummulativeQuantityField;
        
        private string EP_DealConfirmReasonField;
        
        private string EP_Deal_Booking_BranchField;
        
        private string EP_DealerRedirectionValidityTimeField;
        
        private string EP_ER_PP_IDField;
        
        private string EP_ER_QuoteRequestIdField;
        
        private string EP_ExecReport_Sent_YNField;
        
        private string EP_ExecutionIDField;
        
        private string EP_ExecutionTypeField;
        
        private string EP_Execution_DenominationField;
        
        private string EP_Execution_Price1Field;
        
        private string EP_Execution_Price2Field;
        
        private string EP_Execution_Price3Field;
        
        private string EP_Execution_Strike1Field;
        
        private string EP_ExpiryDateField;
        
        private string EP_ExternalOrderIdField;
        
        private string EP_ExternalQuoteIdField;
        
        private string EP_FrequencyField;
        
        private string EP_GuaranteedDurationField;
        
        private string EP_GuaranteedDurationTypeField;
        
        private string EP_HandlingInstructionField;
        
        private string EP_HedgedForField;
        
        private string EP_HedgedForPoolIdField;
        
        private string EP_HedgingOrderIdField;
        
        private string EP_High_CouponField;
        
        private string EP_IDField;
        
        private string EP_InterBankPriceField;
        
        private string EP_InterBankPriceSolve_YNField;
        
        private string EP_InternalOrderIDField;
        
        private string EP_IssuerNumberOfDaysAccrualField;
        
        private string EP_KI_LevelField;
        
        private string EP_KI_ObservationFrequencyField;
        
        private string EP_KI_TypeField;
        
        private string EP_KOPercentageField;
        
        private string EP_KOSettlementField;
        
        private string EP_KO_LevelField;
        
        private string EP_KO_TypeField;
        
        private string EP_LastPriceField;
        
        private string EP_LastQuantityField;
        
        private string EP_LeavesQuantityField;
        
        private string EP_LeverageRatioField;
        
        private string EP_Lookup_TypeField;
        
        private string EP_Lookup_ValueField;
        
        private string EP_Lookup_YNField;
        
        private string EP_Low_CouponField;
        
        private string EP_MaturityDateField;
        
        private string EP_MaxNotionalField;
        
        private string EP_MaxNotionalLimitCcyField;
        
        private string EP_MaxUsdPayOffField;
        
        private string EP_MinNotionalField;
        
        private string EP_MinNotionalLimitCcyField;
        
        private string EP_MinUsdPayOffField;
        
        private string EP_Misc1Field;
        
        private string EP_Misc2Field;
        
        private string EP_Note_RFQField;
        
        private string EP_NotionalInUSDField;
        
        private string EP_NotionalLimitCcyField;
        
        private string EP_Notional_Amount1Field;
        
        private string EP_Notional_Amount2Field;
        
        private string EP_Notional_Amount3Field;
        
        private string EP_NumberOfDaysAccrualField;
        
        private string EP_OTC_YNField;
        
        private string EP_OfferPriceField;
        
        private string EP_OfferSizeField;
        
        private string EP_OrderCancelIDField;
        
        private string EP_OrderCommentField;
        
        private string EP_OrderStatusField;
        
        private string EP_OrderTypeField;
        
        private string EP_Order_Cancel_Ack_AtField;
        
        private string EP_Order_Cancel_RejReasonField;
        
        private string EP_Order_Cancel_RejReason_TextField;
        
        private string EP_Order_Cancel_Request_YNRField;
        
        private string EP_Order_Cancel_Requested_AtField;
        
        private string EP_Order_Cancel_Response_AtField;
        
        private string EP_Order_IDField;
        
        private string EP_Order_PriceField;
        
        private string EP_Order_Remark1Field;
        
        private string EP_Order_Requested_AtField;
        
        private string EP_Order_Requested_ByField;
        
        private string EP_Order_Requested_YNField;
        
        private string EP_Order_Response_AtField;
        
        private string EP_Order_Response_ByField;
        
        private string EP_PriceField;
        
        private string EP_Price_Calculated_YNField;
        
        private string EP_ProductDefinitionField;
        
        private string EP_QuoteTypeField;
        
        private string EP_Quote_Ack_StatusField;
        
        private string EP_Quote_Cancel_LevelField;
        
        private string EP_Quote_Cancel_TypeField;
        
        private string EP_Quote_Rejection_ReasonField;
        
        private string EP_Quote_Request_AtField;
        
        private string EP_Quote_Request_ByField;
        
        private string EP_Quote_Request_Rejection_ReasonField;
        
        private string EP_Quote_Request_YNField;
        
        private string EP_Quote_Response_AtField;
        
        private string EP_Quote_Response_ByField;
        
        private string EP_Quote_Response_YNField;
        
        private string EP_RFQLevelIssuerYieldField;
        
        private string EP_RFQLevelYieldField;
        
        private string EP_RM_MarginField;
        
        private string EP_RedirectAtField;
        
        private string EP_RedirectByField;
        
        private string EP_RedirectYNField;
        
        private string EP_Released_ByField;
        
        private string EP_Remark1Field;
        
        private string EP_Remark2Field;
        
        private string EP_ScheduleField;
        
        private string EP_SecurityDescriptionField;
        
        private string EP_SettlementOffsetField;
        
        /// <summary>
        /// The field name keeps the spelling of its property, which is also the element name on the
        /// wire.
        /// </summary>
        private string EP_SettlmentDateField;
        
        private string EP_SolveForField;
        
        private string EP_StrikePercentageField;
        
        private string EP_SymbolField;
        
        private string EP_TenorField;
        
        private string EP_TenorTypeField;
        
        private string EP_TextField;
        
        private string EP_TimeInForceField;
        
        private string EP_TradeDateField;
        
        private string EP_Trade_Book_StatusField;
        
        private string EP_Trade_Export_YNField;
        
        private string EP_Trade_Order_StatusField;
        
        private string EP_Trade_Proceed_AtField;
        
        private string EP_Trade_Proceed_ByField;
        
        private string EP_Trade_Proceed_YNField;
        
        private string EP_TransactionTimeField;
        
        private string EP_TypeField;
        
        private string EP_UnderlyingCodeField;
        
        private string EP_UnderlyingCode1Field;
        
        private string EP_UnderlyingCode2Field;
        
        private string EP_UnderlyingCode3Field;
        
        private string EP_UnderlyingCode_TypeField;
        
        private string EP_UnderlyingProductField;
        
        private string EP_Updated_AtField;
        
        private string EP_Updated_ByField;
        
        private string EP_UpfrontField;
        
        private string EP_UserInputUpfrontField;
        
        private string EP_ValidUntilTimeField;

        /// <summary>
        /// Declared last, and its property also sorts last on the wire, because its first letter
        /// after the prefix is lowercase.
        /// </summary>
        private string EP_conversionStrikePercentageField;

        /// <summary>
        /// Browsable(false) hides this from property grids and designers. The serializer fills it
        /// while reading unknown elements and writes its contents back out on the next
        /// serialization, so code that replaces or clears it discards whatever unrecognised data it
        /// held.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                // Returns the same ExtensionDataObject the serializer stored, or null if nothing
                // has been read into this instance.
                return this.extensionDataField;
            }
            set {
                // Assigns without the reference check or the change notification used by the data
                // properties, so subscribers are not told when extension data is replaced.
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// No member sets Order, so the serializer sorts by ordinal name, and this one comes first:
        /// "EP_Abs_KI1" beats "EP_Abs_KI2" at the last character because '1' is below '2'. Renaming
        /// it changes both its element name and its position.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Abs_KI1 {
            // Returns the stored reference as it is, with no trimming, defaulting or copying, so
            // an unset member reads back as null.
            get {
                return this.EP_Abs_KI1Field;
            }
            // Compares references, not text. Assigning a second string instance with the same
            // characters as the current one still replaces the field and raises the event.
            // Assigning the same instance, or null over null, does neither.
            set {
                if ((object.ReferenceEquals(this.EP_Abs_KI1Field, value) != true)) {
                    this.EP_Abs_KI1Field = value;
                    // Runs after the field is written, so a handler that reads EP_Abs_KI1 from the
                    // sender already sees the new value. A handler that throws leaves the new
                    // value in place.
                    this.RaisePropertyChanged("EP_Abs_KI1");
                }
            }
        }
        
        /// <summary>
        /// IsRequired means an incoming message without an EP_Abs_KI2 element throws during
        /// deserialization. A present element marked nil is still accepted and leaves the property
        /// null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Abs_KI2 {
            get {
                return this.EP_Abs_KI2Field;
            }
            // The serializer assigns through this setter while reading. The object it builds has
            // no subscribers yet, so the event fires only for values set afterwards by code that
            // has attached a handler.
            set {
                if ((object.ReferenceEquals(this.EP_Abs_KI2Field, value) != true)) {
                    this.EP_Abs_KI2Field = value;
                    this.RaisePropertyChanged("EP_Abs_KI2");
                }
            }
        }
        
        /// <summary>
        /// Written before EP_Abs_KO1, since the two names first differ at 'I' versus 'O' and 'I'
        /// has the smaller code.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Abs_KI3 {
            get {
                return this.EP_Abs_KI3Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Abs_KI3Field, value) != true)) {
                    this.EP_Abs_KI3Field = value;
                    this.RaisePropertyChanged("EP_Abs_KI3");
                }
            }
        }
        
        /// <summary>
        /// The literal passed to RaisePropertyChanged must match the property name exactly. A
        /// binding or listener that filters on "EP_Abs_KO1" compares that text, so a rename that
        /// misses the literal leaves those listeners silent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Abs_KO1 {
            get {
                return this.EP_Abs_KO1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Abs_KO1Field, value) != true)) {
                    this.EP_Abs_KO1Field = value;
                    this.RaisePropertyChanged("EP_Abs_KO1");
                }
            }
        }
        
        /// <summary>
        /// Stored and sent as text with no parsing. A value like "12.5" goes out exactly as
        /// assigned, including any whitespace or culture-specific separators the caller supplied.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Abs_KO2 {
            get {
                return this.EP_Abs_KO2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Abs_KO2Field, value) != true)) {
                    this.EP_Abs_KO2Field = value;
                    this.RaisePropertyChanged("EP_Abs_KO2");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_Abs_Strike1 in the written order, because 'K' sorts before 'S' at the first
        /// differing character.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Abs_KO3 {
            get {
                return this.EP_Abs_KO3Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Abs_KO3Field, value) != true)) {
                    this.EP_Abs_KO3Field = value;
                    this.RaisePropertyChanged("EP_Abs_KO3");
                }
            }
        }
        
        /// <summary>
        /// The three strike members follow one another as 1, 2, 3, ordered by their final digit.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Abs_Strike1 {
            get {
                return this.EP_Abs_Strike1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Abs_Strike1Field, value) != true)) {
                    this.EP_Abs_Strike1Field = value;
                    this.RaisePropertyChanged("EP_Abs_Strike1");
                }
            }
        }
        
        /// <summary>
        /// Each setter touches only its own field and raises one event. Nothing here derives
        /// EP_Abs_Strike2 from, or checks it against, any other member, so any relation between
        /// them is kept outside this class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Abs_Strike2 {
            get {
                return this.EP_Abs_Strike2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Abs_Strike2Field, value) != true)) {
                    this.EP_Abs_Strike2Field = value;
                    this.RaisePropertyChanged("EP_Abs_Strike2");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_Abs" names. EP_Acknowledged_At follows because the names split at 'b'
        /// versus 'c', and 'b' is lower.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Abs_Strike3 {
            get {
                return this.EP_Abs_Strike3Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Abs_Strike3Field, value) != true)) {
                    this.EP_Abs_Strike3Field = value;
                    this.RaisePropertyChanged("EP_Abs_Strike3");
                }
            }
        }
        
        /// <summary>
        /// Comes just before EP_Acknowledged_By, since "At" and "By" split at 'A' versus 'B'. The
        /// value is plain text and is never parsed here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Acknowledged_At {
            get {
                return this.EP_Acknowledged_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Acknowledged_AtField, value) != true)) {
                    this.EP_Acknowledged_AtField = value;
                    this.RaisePropertyChanged("EP_Acknowledged_At");
                }
            }
        }
        
        /// <summary>
        /// Sorted ahead of EP_Active_YN: "EP_Ack" against "EP_Act" splits at 'k' versus 't'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Acknowledged_By {
            get {
                return this.EP_Acknowledged_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Acknowledged_ByField, value) != true)) {
                    this.EP_Acknowledged_ByField = value;
                    this.RaisePropertyChanged("EP_Acknowledged_By");
                }
            }
        }
        
        /// <summary>
        /// Any string, including an empty one, is stored and sent. The setter checks the value
        /// against no fixed set of allowed texts.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Active_YN {
            get {
                return this.EP_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Active_YNField, value) != true)) {
                    this.EP_Active_YNField = value;
                    this.RaisePropertyChanged("EP_Active_YN");
                }
            }
        }
        
        /// <summary>
        /// Follows EP_Active_YN because the names split at 'd' versus 'c' right after "EP_A", and
        /// 'c' is lower.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_AdvReasonCode {
            get {
                return this.EP_AdvReasonCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_AdvReasonCodeField, value) != true)) {
                    this.EP_AdvReasonCodeField = value;
                    this.RaisePropertyChanged("EP_AdvReasonCode");
                }
            }
        }
        
        /// <summary>
        /// Placed after EP_AdvReasonCode, since 'u' comes after 'd' in the character right after
        /// "EP_A".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_AutoExpired_YN {
            get {
                return this.EP_AutoExpired_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_AutoExpired_YNField, value) != true)) {
                    this.EP_AutoExpired_YNField = value;
                    this.RaisePropertyChanged("EP_AutoExpired_YN");
                }
            }
        }
        
        /// <summary>
        /// Sorted after EP_AutoExpired_YN at 'v' versus 'u'. It is the last of the names that start
        /// with "EP_A".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        /// Sorted before EP_BarrierPercentage: after the shared "EP_Barrier", 'M' is lower than
        /// 'P'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_BarrierMonitoringMode {
            get {
                return this.EP_BarrierMonitoringModeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BarrierMonitoringModeField, value) != true)) {
                    this.EP_BarrierMonitoringModeField = value;
                    this.RaisePropertyChanged("EP_BarrierMonitoringMode");
                }
            }
        }
        
        /// <summary>
        /// Written before EP_Barrier_Type because 'P' (0x50) is below '_' (0x5F). An underscore
        /// sorts after every uppercase letter, so a name that continues with '_' follows its
        /// sibling that continues with a capital.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_BarrierPercentage {
            get {
                return this.EP_BarrierPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BarrierPercentageField, value) != true)) {
                    this.EP_BarrierPercentageField = value;
                    this.RaisePropertyChanged("EP_BarrierPercentage");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_BestPrice_YN, since "EP_Ba" and "EP_Be" split at 'a' versus 'e'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Barrier_Type {
            get {
                return this.EP_Barrier_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Barrier_TypeField, value) != true)) {
                    this.EP_Barrier_TypeField = value;
                    this.RaisePropertyChanged("EP_Barrier_Type");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_BidPrice, because after "EP_B" the letter 'e' is lower than 'i'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// Sorted ahead of EP_BuySell at 'i' versus 'u'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_BidPrice {
            get {
                return this.EP_BidPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BidPriceField, value) != true)) {
                    this.EP_BidPriceField = value;
                    this.RaisePropertyChanged("EP_BidPrice");
                }
            }
        }

        /// <summary>
        /// Last of the "EP_B" names. EP_Cancelled_At comes next because 'B' is below 'C'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_BuySell {
            get {
                return this.EP_BuySellField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BuySellField, value) != true)) {
                    this.EP_BuySellField = value;
                    this.RaisePropertyChanged("EP_BuySell");
                }
            }
        }
        
        /// <summary>
        /// Paired with EP_Cancelled_By right after it. The suffixes split at 'A' versus 'B'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Cancelled_At {
            get {
                return this.EP_Cancelled_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Cancelled_AtField, value) != true)) {
                    this.EP_Cancelled_AtField = value;
                    this.RaisePropertyChanged("EP_Cancelled_At");
                }
            }
        }
        
        /// <summary>
        /// Written before EP_CashCurrency: "EP_Can" against "EP_Cas" splits at 'n' versus 's'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Cancelled_By {
            get {
                return this.EP_Cancelled_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Cancelled_ByField, value) != true)) {
                    this.EP_Cancelled_ByField = value;
                    this.RaisePropertyChanged("EP_Cancelled_By");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_CashOrderQuantity because 'C' is lower than 'O' after "EP_Cash".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_CashCurrency {
            get {
                return this.EP_CashCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CashCurrencyField, value) != true)) {
                    this.EP_CashCurrencyField = value;
                    this.RaisePropertyChanged("EP_CashCurrency");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_CashOrderQuantity_USDEq because a name that is a full prefix of another
        /// comes first in ordinal order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_CashOrderQuantity {
            get {
                return this.EP_CashOrderQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CashOrderQuantityField, value) != true)) {
                    this.EP_CashOrderQuantityField = value;
                    this.RaisePropertyChanged("EP_CashOrderQuantity");
                }
            }
        }
        
        /// <summary>
        /// Each setter raises its own event, so setting this member does not signal a change to
        /// EP_CashOrderQuantity, and the reverse is also true.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_CashOrderQuantity_USDEq {
            get {
                return this.EP_CashOrderQuantity_USDEqField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CashOrderQuantity_USDEqField, value) != true)) {
                    this.EP_CashOrderQuantity_USDEqField = value;
                    this.RaisePropertyChanged("EP_CashOrderQuantity_USDEq");
                }
            }
        }
        
        /// <summary>
        /// Follows the "EP_Cash" names because 'l' is above 'a' at the fifth character after
        /// "EP_C".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// Comes after EP_Client_Price, since the suffixes split at 'P' versus 'Y'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// Sorted after the "EP_Cl" names at 'o' versus 'l'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// Follows EP_CouponPercentage because 'r' is above 'o' after "EP_C". EP_Created_By comes
        /// next, split at 'A' versus 'B'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Created_At {
            get {
                return this.EP_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Created_AtField, value) != true)) {
                    this.EP_Created_AtField = value;
                    this.RaisePropertyChanged("EP_Created_At");
                }
            }
        }
        
        /// <summary>
        /// A reassignment with an equal but separately built string still raises PropertyChanged,
        /// because the setter compares references rather than text.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Created_By {
            get {
                return this.EP_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Created_ByField, value) != true)) {
                    this.EP_Created_ByField = value;
                    this.RaisePropertyChanged("EP_Created_By");
                }
            }
        }
        
        /// <summary>
        /// Sorted after the "EP_Cr" names at 'u' versus 'r'. The element name on the wire uses
        /// exactly this spelling, so any change to it has to be matched by the peer.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_CummulativeQuantity {
            get {
                return this.EP_CummulativeQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CummulativeQuantityField, value) != true)) {
                    this.EP_CummulativeQuantityField = value;
                    this.RaisePropertyChanged("EP_CummulativeQuantity");
                }
            }
        }
        
        /// <summary>
        /// Written before EP_Deal_Booking_Branch: after "EP_Deal", 'C' is below '_'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_DealConfirmReason {
            get {
                return this.EP_DealConfirmReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_DealConfirmReasonField, value) != true)) {
                    this.EP_DealConfirmReasonField = value;
                    this.RaisePropertyChanged("EP_DealConfirmReason");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_DealerRedirectionValidityTime because '_' (0x5F) is below lowercase 'e'
        /// (0x65). An underscore sorts after capitals but before small letters.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Deal_Booking_Branch {
            get {
                return this.EP_Deal_Booking_BranchField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Deal_Booking_BranchField, value) != true)) {
                    this.EP_Deal_Booking_BranchField = value;
                    this.RaisePropertyChanged("EP_Deal_Booking_Branch");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_D" names. EP_ER_PP_ID follows because 'D' is below 'E'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_DealerRedirectionValidityTime {
            get {
                return this.EP_DealerRedirectionValidityTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_DealerRedirectionValidityTimeField, value) != true)) {
                    this.EP_DealerRedirectionValidityTimeField = value;
                    this.RaisePropertyChanged("EP_DealerRedirectionValidityTime");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_ER_QuoteRequestId, since "EP_ER_P" and "EP_ER_Q" split at 'P' versus
        /// 'Q'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ER_PP_ID {
            get {
                return this.EP_ER_PP_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ER_PP_IDField, value) != true)) {
                    this.EP_ER_PP_IDField = value;
                    this.RaisePropertyChanged("EP_ER_PP_ID");
                }
            }
        }
        
        /// <summary>
        /// Sorted ahead of EP_ExecReport_Sent_YN because uppercase 'R' is lower than lowercase 'x'
        /// after "EP_E".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ER_QuoteRequestId {
            get {
                return this.EP_ER_QuoteRequestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ER_QuoteRequestIdField, value) != true)) {
                    this.EP_ER_QuoteRequestIdField = value;
                    this.RaisePropertyChanged("EP_ER_QuoteRequestId");
                }
            }
        }
        
        /// <summary>
        /// Before EP_ExecutionID: after "EP_Exec", 'R' is below 'u'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ExecReport_Sent_YN {
            get {
                return this.EP_ExecReport_Sent_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExecReport_Sent_YNField, value) != true)) {
                    this.EP_ExecReport_Sent_YNField = value;
                    this.RaisePropertyChanged("EP_ExecReport_Sent_YN");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_ExecutionType because 'I' is lower than 'T'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ExecutionID {
            get {
                return this.EP_ExecutionIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExecutionIDField, value) != true)) {
                    this.EP_ExecutionIDField = value;
                    this.RaisePropertyChanged("EP_ExecutionID");
                }
            }
        }
        
        /// <summary>
        /// Written before EP_Execution_Denomination, since 'T' is below '_' after the shared
        /// "EP_Execution".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ExecutionType {
            get {
                return this.EP_ExecutionTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExecutionTypeField, value) != true)) {
                    this.EP_ExecutionTypeField = value;
                    this.RaisePropertyChanged("EP_ExecutionType");
                }
            }
        }
        
        /// <summary>
        /// Precedes the EP_Execution_Price members because 'D' sorts below 'P'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Execution_Denomination {
            get {
                return this.EP_Execution_DenominationField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_DenominationField, value) != true)) {
                    this.EP_Execution_DenominationField = value;
                    this.RaisePropertyChanged("EP_Execution_Denomination");
                }
            }
        }
        
        /// <summary>
        /// A nil element in an incoming message satisfies IsRequired and leaves this null. Only a
        /// completely absent element makes deserialization throw.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Execution_Price1 {
            get {
                return this.EP_Execution_Price1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_Price1Field, value) != true)) {
                    this.EP_Execution_Price1Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price1");
                }
            }
        }
        
        /// <summary>
        /// Sits between EP_Execution_Price1 and EP_Execution_Price3, ordered by the trailing digit.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Execution_Price2 {
            get {
                return this.EP_Execution_Price2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_Price2Field, value) != true)) {
                    this.EP_Execution_Price2Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price2");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Execution_Strike1 at 'P' versus 'S'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Execution_Price3 {
            get {
                return this.EP_Execution_Price3Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_Price3Field, value) != true)) {
                    this.EP_Execution_Price3Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price3");
                }
            }
        }
        
        /// <summary>
        /// Written before EP_ExpiryDate: "EP_Exe" against "EP_Exp" splits at 'e' versus 'p'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Execution_Strike1 {
            get {
                return this.EP_Execution_Strike1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_Strike1Field, value) != true)) {
                    this.EP_Execution_Strike1Field = value;
                    this.RaisePropertyChanged("EP_Execution_Strike1");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_ExternalOrderId because 'p' is below 't' after "EP_Ex".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ExpiryDate {
            get {
                return this.EP_ExpiryDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExpiryDateField, value) != true)) {
                    this.EP_ExpiryDateField = value;
                    this.RaisePropertyChanged("EP_ExpiryDate");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_ExternalQuoteId, since after "EP_External" the letter 'O' is lower than 'Q'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ExternalOrderId {
            get {
                return this.EP_ExternalOrderIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExternalOrderIdField, value) != true)) {
                    this.EP_ExternalOrderIdField = value;
                    this.RaisePropertyChanged("EP_ExternalOrderId");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_E" names. EP_Frequency follows because 'E' is below 'F'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ExternalQuoteId {
            get {
                return this.EP_ExternalQuoteIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExternalQuoteIdField, value) != true)) {
                    this.EP_ExternalQuoteIdField = value;
                    this.RaisePropertyChanged("EP_ExternalQuoteId");
                }
            }
        }
        
        /// <summary>
        /// Plain text with no parsing or range check. Whatever the caller assigns is what the
        /// serializer writes.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Frequency {
            get {
                return this.EP_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_FrequencyField, value) != true)) {
                    this.EP_FrequencyField = value;
                    this.RaisePropertyChanged("EP_Frequency");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_GuaranteedDurationType because it is a full prefix of that name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_GuaranteedDuration {
            get {
                return this.EP_GuaranteedDurationField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_GuaranteedDurationField, value) != true)) {
                    this.EP_GuaranteedDurationField = value;
                    this.RaisePropertyChanged("EP_GuaranteedDuration");
                }
            }
        }
        
        /// <summary>
        /// Raises its own notification only. Changing it leaves EP_GuaranteedDuration and its
        /// subscribers untouched.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_GuaranteedDurationType {
            get {
                return this.EP_GuaranteedDurationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_GuaranteedDurationTypeField, value) != true)) {
                    this.EP_GuaranteedDurationTypeField = value;
                    this.RaisePropertyChanged("EP_GuaranteedDurationType");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_HedgedFor, since "EP_Ha" and "EP_He" split at 'a' versus 'e'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_HandlingInstruction {
            get {
                return this.EP_HandlingInstructionField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_HandlingInstructionField, value) != true)) {
                    this.EP_HandlingInstructionField = value;
                    this.RaisePropertyChanged("EP_HandlingInstruction");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_HedgedForPoolId because it is a prefix of that name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_HedgedFor {
            get {
                return this.EP_HedgedForField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_HedgedForField, value) != true)) {
                    this.EP_HedgedForField = value;
                    this.RaisePropertyChanged("EP_HedgedFor");
                }
            }
        }
        
        /// <summary>
        /// Written before EP_HedgingOrderId: "EP_Hedge" against "EP_Hedgi" splits at 'e' versus
        /// 'i'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_HedgedForPoolId {
            get {
                return this.EP_HedgedForPoolIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_HedgedForPoolIdField, value) != true)) {
                    this.EP_HedgedForPoolIdField = value;
                    this.RaisePropertyChanged("EP_HedgedForPoolId");
                }
            }
        }
        
        /// <summary>
        /// Sorted ahead of EP_High_Coupon at 'e' versus 'i' after "EP_H".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_HedgingOrderId {
            get {
                return this.EP_HedgingOrderIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_HedgingOrderIdField, value) != true)) {
                    this.EP_HedgingOrderIdField = value;
                    this.RaisePropertyChanged("EP_HedgingOrderId");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_H" names. EP_ID follows because 'H' is below 'I'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_High_Coupon {
            get {
                return this.EP_High_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_High_CouponField, value) != true)) {
                    this.EP_High_CouponField = value;
                    this.RaisePropertyChanged("EP_High_Coupon");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_InterBankPrice because uppercase 'D' is lower than lowercase 'n'. The
        /// value is a string like every other member, and the setter applies no numeric or
        /// uniqueness check.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ID {
            get {
                return this.EP_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_IDField, value) != true)) {
                    this.EP_IDField = value;
                    this.RaisePropertyChanged("EP_ID");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_InterBankPriceSolve_YN because a name that is a full prefix sorts first.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_InterBankPrice {
            get {
                return this.EP_InterBankPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_InterBankPriceField, value) != true)) {
                    this.EP_InterBankPriceField = value;
                    this.RaisePropertyChanged("EP_InterBankPrice");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_InternalOrderID: after "EP_Inter", 'B' is lower than 'n'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_InterBankPriceSolve_YN {
            get {
                return this.EP_InterBankPriceSolve_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_InterBankPriceSolve_YNField, value) != true)) {
                    this.EP_InterBankPriceSolve_YNField = value;
                    this.RaisePropertyChanged("EP_InterBankPriceSolve_YN");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_IssuerNumberOfDaysAccrual since "EP_In" and "EP_Is" split at 'n' versus
        /// 's'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_InternalOrderID {
            get {
                return this.EP_InternalOrderIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_InternalOrderIDField, value) != true)) {
                    this.EP_InternalOrderIDField = value;
                    this.RaisePropertyChanged("EP_InternalOrderID");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_I" names. EP_KI_Level follows because 'I' is below 'K'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_IssuerNumberOfDaysAccrual {
            get {
                return this.EP_IssuerNumberOfDaysAccrualField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_IssuerNumberOfDaysAccrualField, value) != true)) {
                    this.EP_IssuerNumberOfDaysAccrualField = value;
                    this.RaisePropertyChanged("EP_IssuerNumberOfDaysAccrual");
                }
            }
        }
        
        /// <summary>
        /// First of three "EP_KI_" members, ordered Level, ObservationFrequency, Type by the
        /// letters 'L', 'O' and 'T'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_KI_Level {
            get {
                return this.EP_KI_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KI_LevelField, value) != true)) {
                    this.EP_KI_LevelField = value;
                    this.RaisePropertyChanged("EP_KI_Level");
                }
            }
        }
        
        /// <summary>
        /// A handler attached to PropertyChanged receives "EP_KI_ObservationFrequency" as the
        /// property name, taken from the literal below.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_KI_ObservationFrequency {
            get {
                return this.EP_KI_ObservationFrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KI_ObservationFrequencyField, value) != true)) {
                    this.EP_KI_ObservationFrequencyField = value;
                    this.RaisePropertyChanged("EP_KI_ObservationFrequency");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_KOPercentage because "EP_KI" and "EP_KO" split at 'I' versus 'O'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_KI_Type {
            get {
                return this.EP_KI_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KI_TypeField, value) != true)) {
                    this.EP_KI_TypeField = value;
                    this.RaisePropertyChanged("EP_KI_Type");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_KOSettlement, since 'P' is below 'S' after "EP_KO".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_KOPercentage {
            get {
                return this.EP_KOPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KOPercentageField, value) != true)) {
                    this.EP_KOPercentageField = value;
                    this.RaisePropertyChanged("EP_KOPercentage");
                }
            }
        }
        
        /// <summary>
        /// Written before EP_KO_Level because 'S' (0x53) is lower than '_' (0x5F).
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_KOSettlement {
            get {
                return this.EP_KOSettlementField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KOSettlementField, value) != true)) {
                    this.EP_KOSettlementField = value;
                    this.RaisePropertyChanged("EP_KOSettlement");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_KO_Type at 'L' versus 'T'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_KO_Level {
            get {
                return this.EP_KO_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KO_LevelField, value) != true)) {
                    this.EP_KO_LevelField = value;
                    this.RaisePropertyChanged("EP_KO_Level");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_K" names. EP_LastPrice follows because 'K' is below 'L'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_KO_Type {
            get {
                return this.EP_KO_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KO_TypeField, value) != true)) {
                    this.EP_KO_TypeField = value;
                    this.RaisePropertyChanged("EP_KO_Type");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_LastQuantity, since the names split at 'P' versus 'Q'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_LastPrice {
            get {
                return this.EP_LastPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_LastPriceField, value) != true)) {
                    this.EP_LastPriceField = value;
                    this.RaisePropertyChanged("EP_LastPrice");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_LeavesQuantity: "EP_La" against "EP_Le" splits at 'a' versus 'e'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_LastQuantity {
            get {
                return this.EP_LastQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_LastQuantityField, value) != true)) {
                    this.EP_LastQuantityField = value;
                    this.RaisePropertyChanged("EP_LastQuantity");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_LeverageRatio because "EP_Lea" and "EP_Lev" split at 'a' versus 'v'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_LeavesQuantity {
            get {
                return this.EP_LeavesQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_LeavesQuantityField, value) != true)) {
                    this.EP_LeavesQuantityField = value;
                    this.RaisePropertyChanged("EP_LeavesQuantity");
                }
            }
        }
        
        /// <summary>
        /// Precedes the "EP_Lo" names at 'e' versus 'o'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_LeverageRatio {
            get {
                return this.EP_LeverageRatioField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_LeverageRatioField, value) != true)) {
                    this.EP_LeverageRatioField = value;
                    this.RaisePropertyChanged("EP_LeverageRatio");
                }
            }
        }
        
        /// <summary>
        /// First of three "EP_Lookup_" members, ordered Type, Value, YN by the letters 'T', 'V' and
        /// 'Y'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Lookup_Type {
            get {
                return this.EP_Lookup_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Lookup_TypeField, value) != true)) {
                    this.EP_Lookup_TypeField = value;
                    this.RaisePropertyChanged("EP_Lookup_Type");
                }
            }
        }
        
        /// <summary>
        /// Multiple handlers run one after another in subscription order on the thread that calls
        /// this setter, and the setter returns only when all have finished.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Lookup_Value {
            get {
                return this.EP_Lookup_ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Lookup_ValueField, value) != true)) {
                    this.EP_Lookup_ValueField = value;
                    this.RaisePropertyChanged("EP_Lookup_Value");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Low_Coupon, since "EP_Loo" and "EP_Low" split at 'o' versus 'w'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Lookup_YN {
            get {
                return this.EP_Lookup_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Lookup_YNField, value) != true)) {
                    this.EP_Lookup_YNField = value;
                    this.RaisePropertyChanged("EP_Lookup_YN");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_L" names. EP_MaturityDate follows because 'L' is below 'M'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Low_Coupon {
            get {
                return this.EP_Low_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Low_CouponField, value) != true)) {
                    this.EP_Low_CouponField = value;
                    this.RaisePropertyChanged("EP_Low_Coupon");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_MaxNotional because "EP_Mat" and "EP_Max" split at 't' versus 'x'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_MaturityDate {
            get {
                return this.EP_MaturityDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MaturityDateField, value) != true)) {
                    this.EP_MaturityDateField = value;
                    this.RaisePropertyChanged("EP_MaturityDate");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_MaxNotionalLimitCcy, of which it is a full prefix.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_MaxNotional {
            get {
                return this.EP_MaxNotionalField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MaxNotionalField, value) != true)) {
                    this.EP_MaxNotionalField = value;
                    this.RaisePropertyChanged("EP_MaxNotional");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_MaxUsdPayOff because 'N' is lower than 'U' after "EP_Max".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_MaxNotionalLimitCcy {
            get {
                return this.EP_MaxNotionalLimitCcyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MaxNotionalLimitCcyField, value) != true)) {
                    this.EP_MaxNotionalLimitCcyField = value;
                    this.RaisePropertyChanged("EP_MaxNotionalLimitCcy");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_MinNotional, since "EP_Ma" and "EP_Mi" split at 'a' versus 'i'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_MaxUsdPayOff {
            get {
                return this.EP_MaxUsdPayOffField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MaxUsdPayOffField, value) != true)) {
                    this.EP_MaxUsdPayOffField = value;
                    this.RaisePropertyChanged("EP_MaxUsdPayOff");
                }
            }
        }
        
        /// <summary>
        /// No check ties this member to EP_MaxNotional. Either may be set to any text, in any
        /// order, without the other changing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_MinNotional {
            get {
                return this.EP_MinNotionalField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MinNotionalField, value) != true)) {
                    this.EP_MinNotionalField = value;
                    this.RaisePropertyChanged("EP_MinNotional");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_MinUsdPayOff at 'N' versus 'U'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_MinNotionalLimitCcy {
            get {
                return this.EP_MinNotionalLimitCcyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MinNotionalLimitCcyField, value) != true)) {
                    this.EP_MinNotionalLimitCcyField = value;
                    this.RaisePropertyChanged("EP_MinNotionalLimitCcy");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Misc1, since "EP_Min" and "EP_Mis" split at 'n' versus 's'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_MinUsdPayOff {
            get {
                return this.EP_MinUsdPayOffField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MinUsdPayOffField, value) != true)) {
                    this.EP_MinUsdPayOffField = value;
                    this.RaisePropertyChanged("EP_MinUsdPayOff");
                }
            }
        }
        
        /// <summary>
        /// Written just before EP_Misc2, ordered by the final digit.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Misc1 {
            get {
                return this.EP_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Misc1Field, value) != true)) {
                    this.EP_Misc1Field = value;
                    this.RaisePropertyChanged("EP_Misc1");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_M" names. EP_Note_RFQ follows because 'M' is below 'N'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Misc2 {
            get {
                return this.EP_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Misc2Field, value) != true)) {
                    this.EP_Misc2Field = value;
                    this.RaisePropertyChanged("EP_Misc2");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_NotionalInUSD, since "EP_Note" and "EP_Noti" split at 'e' versus 'i'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Note_RFQ {
            get {
                return this.EP_Note_RFQField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Note_RFQField, value) != true)) {
                    this.EP_Note_RFQField = value;
                    this.RaisePropertyChanged("EP_Note_RFQ");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_NotionalLimitCcy because 'I' is below 'L' after "EP_Notional".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_NotionalInUSD {
            get {
                return this.EP_NotionalInUSDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_NotionalInUSDField, value) != true)) {
                    this.EP_NotionalInUSDField = value;
                    this.RaisePropertyChanged("EP_NotionalInUSD");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Notional_Amount1 because 'L' is lower than '_'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_NotionalLimitCcy {
            get {
                return this.EP_NotionalLimitCcyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_NotionalLimitCcyField, value) != true)) {
                    this.EP_NotionalLimitCcyField = value;
                    this.RaisePropertyChanged("EP_NotionalLimitCcy");
                }
            }
        }
        
        /// <summary>
        /// First of three amounts ordered 1, 2, 3 by the trailing digit.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Notional_Amount1 {
            get {
                return this.EP_Notional_Amount1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Notional_Amount1Field, value) != true)) {
                    this.EP_Notional_Amount1Field = value;
                    this.RaisePropertyChanged("EP_Notional_Amount1");
                }
            }
        }
        
        /// <summary>
        /// Holds text as assigned. Nothing here adds, compares or converts the amounts, so any
        /// arithmetic on them happens wherever the string is parsed.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Notional_Amount2 {
            get {
                return this.EP_Notional_Amount2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Notional_Amount2Field, value) != true)) {
                    this.EP_Notional_Amount2Field = value;
                    this.RaisePropertyChanged("EP_Notional_Amount2");
                }
            }
        }
        
        /// <summary>
        /// Written before EP_NumberOfDaysAccrual because "EP_No" and "EP_Nu" split at 'o' versus
        /// 'u'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Notional_Amount3 {
            get {
                return this.EP_Notional_Amount3Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Notional_Amount3Field, value) != true)) {
                    this.EP_Notional_Amount3Field = value;
                    this.RaisePropertyChanged("EP_Notional_Amount3");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_N" names. EP_OTC_YN follows because 'N' is below 'O'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// Precedes EP_OfferPrice because uppercase 'T' is lower than lowercase 'f' after "EP_O".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_OTC_YN {
            get {
                return this.EP_OTC_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OTC_YNField, value) != true)) {
                    this.EP_OTC_YNField = value;
                    this.RaisePropertyChanged("EP_OTC_YN");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_OfferSize at 'P' versus 'S'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        /// Sorted before EP_OrderCancelID, since "EP_Of" and "EP_Or" split at 'f' versus 'r'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_OfferSize {
            get {
                return this.EP_OfferSizeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OfferSizeField, value) != true)) {
                    this.EP_OfferSizeField = value;
                    this.RaisePropertyChanged("EP_OfferSize");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_OrderComment, because "EP_OrderCa" and "EP_OrderCo" split at 'a' versus 'o'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_OrderCancelID {
            get {
                return this.EP_OrderCancelIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OrderCancelIDField, value) != true)) {
                    this.EP_OrderCancelIDField = value;
                    this.RaisePropertyChanged("EP_OrderCancelID");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_OrderStatus and EP_OrderType, ordered by 'C', 'S' and 'T' after
        /// "EP_Order".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// When the same string instance is assigned twice in a row, the second assignment neither
        /// writes the field nor raises the event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_OrderStatus {
            get {
                return this.EP_OrderStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OrderStatusField, value) != true)) {
                    this.EP_OrderStatusField = value;
                    this.RaisePropertyChanged("EP_OrderStatus");
                }
            }
        }
        
        /// <summary>
        /// Written before every "EP_Order_" name because 'T' is lower than '_'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// Precedes EP_Order_Cancel_RejReason because 'A' is below 'R' after "EP_Order_Cancel_".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Cancel_Ack_At {
            get {
                return this.EP_Order_Cancel_Ack_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_Ack_AtField, value) != true)) {
                    this.EP_Order_Cancel_Ack_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_Ack_At");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Order_Cancel_RejReason_Text because it is a full prefix of that name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Cancel_RejReason {
            get {
                return this.EP_Order_Cancel_RejReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_RejReasonField, value) != true)) {
                    this.EP_Order_Cancel_RejReasonField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_RejReason");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_Order_Cancel_Request_YNR, since "Rej" and "Req" split at 'j' versus 'q'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Cancel_RejReason_Text {
            get {
                return this.EP_Order_Cancel_RejReason_TextField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_RejReason_TextField, value) != true)) {
                    this.EP_Order_Cancel_RejReason_TextField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_RejReason_Text");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_Order_Cancel_Requested_At because '_' (0x5F) is below 'e' (0x65) after the
        /// shared "Request".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Cancel_Request_YNR {
            get {
                return this.EP_Order_Cancel_Request_YNRField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_Request_YNRField, value) != true)) {
                    this.EP_Order_Cancel_Request_YNRField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_Request_YNR");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Order_Cancel_Response_At, since "Req" and "Res" split at 'q' versus
        /// 's'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Cancel_Requested_At {
            get {
                return this.EP_Order_Cancel_Requested_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_Requested_AtField, value) != true)) {
                    this.EP_Order_Cancel_Requested_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_Requested_At");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_Order_Cancel_" names. EP_Order_ID follows because 'C' is below 'I'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Cancel_Response_At {
            get {
                return this.EP_Order_Cancel_Response_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_Response_AtField, value) != true)) {
                    this.EP_Order_Cancel_Response_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_Response_At");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_Order_Price at 'I' versus 'P'. The setter stores any text, duplicates
        /// included, with no check against other records.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_ID {
            get {
                return this.EP_Order_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_IDField, value) != true)) {
                    this.EP_Order_IDField = value;
                    this.RaisePropertyChanged("EP_Order_ID");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_Order_Remark1 because 'P' is below 'R'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Price {
            get {
                return this.EP_Order_PriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_PriceField, value) != true)) {
                    this.EP_Order_PriceField = value;
                    this.RaisePropertyChanged("EP_Order_Price");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Order_Requested_At, since "Rem" and "Req" split at 'm' versus 'q'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Remark1 {
            get {
                return this.EP_Order_Remark1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Remark1Field, value) != true)) {
                    this.EP_Order_Remark1Field = value;
                    this.RaisePropertyChanged("EP_Order_Remark1");
                }
            }
        }
        
        /// <summary>
        /// First of three "EP_Order_Requested_" members, ordered At, By, YN by 'A', 'B' and 'Y'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Requested_At {
            get {
                return this.EP_Order_Requested_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Requested_AtField, value) != true)) {
                    this.EP_Order_Requested_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Requested_At");
                }
            }
        }
        
        /// <summary>
        /// A handler that throws sends its exception out of this setter, after the field has
        /// already been changed.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Requested_By {
            get {
                return this.EP_Order_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Requested_ByField, value) != true)) {
                    this.EP_Order_Requested_ByField = value;
                    this.RaisePropertyChanged("EP_Order_Requested_By");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_Order_Response_At, since "Req" and "Res" split at 'q' versus 's'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Requested_YN {
            get {
                return this.EP_Order_Requested_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Requested_YNField, value) != true)) {
                    this.EP_Order_Requested_YNField = value;
                    this.RaisePropertyChanged("EP_Order_Requested_YN");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_Order_Response_By at 'A' versus 'B'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Response_At {
            get {
                return this.EP_Order_Response_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Response_AtField, value) != true)) {
                    this.EP_Order_Response_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Response_At");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_Order" names. EP_Price follows because 'O' is below 'P'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Order_Response_By {
            get {
                return this.EP_Order_Response_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Response_ByField, value) != true)) {
                    this.EP_Order_Response_ByField = value;
                    this.RaisePropertyChanged("EP_Order_Response_By");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Price_Calculated_YN because it is a full prefix of that name. The two
        /// are set independently, and neither updates the other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Price {
            get {
                return this.EP_PriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_PriceField, value) != true)) {
                    this.EP_PriceField = value;
                    this.RaisePropertyChanged("EP_Price");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_ProductDefinition, since "EP_Pri" and "EP_Pro" split at 'i' versus 'o'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Price_Calculated_YN {
            get {
                return this.EP_Price_Calculated_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Price_Calculated_YNField, value) != true)) {
                    this.EP_Price_Calculated_YNField = value;
                    this.RaisePropertyChanged("EP_Price_Calculated_YN");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_P" names. EP_QuoteType follows because 'P' is below 'Q'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ProductDefinition {
            get {
                return this.EP_ProductDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ProductDefinitionField, value) != true)) {
                    this.EP_ProductDefinitionField = value;
                    this.RaisePropertyChanged("EP_ProductDefinition");
                }
            }
        }
        
        /// <summary>
        /// Precedes every "EP_Quote_" member because 'T' is lower than '_' after "EP_Quote".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_QuoteType {
            get {
                return this.EP_QuoteTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_QuoteTypeField, value) != true)) {
                    this.EP_QuoteTypeField = value;
                    this.RaisePropertyChanged("EP_QuoteType");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Quote_Cancel_Level because 'A' is below 'C'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Ack_Status {
            get {
                return this.EP_Quote_Ack_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Ack_StatusField, value) != true)) {
                    this.EP_Quote_Ack_StatusField = value;
                    this.RaisePropertyChanged("EP_Quote_Ack_Status");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_Quote_Cancel_Type at 'L' versus 'T'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Cancel_Level {
            get {
                return this.EP_Quote_Cancel_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Cancel_LevelField, value) != true)) {
                    this.EP_Quote_Cancel_LevelField = value;
                    this.RaisePropertyChanged("EP_Quote_Cancel_Level");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_Quote_Rejection_Reason because 'C' is below 'R'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Cancel_Type {
            get {
                return this.EP_Quote_Cancel_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Cancel_TypeField, value) != true)) {
                    this.EP_Quote_Cancel_TypeField = value;
                    this.RaisePropertyChanged("EP_Quote_Cancel_Type");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Quote_Request_At, since "Rej" and "Req" split at 'j' versus 'q'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Rejection_Reason {
            get {
                return this.EP_Quote_Rejection_ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Rejection_ReasonField, value) != true)) {
                    this.EP_Quote_Rejection_ReasonField = value;
                    this.RaisePropertyChanged("EP_Quote_Rejection_Reason");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_Quote_Request_By at 'A' versus 'B'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Request_At {
            get {
                return this.EP_Quote_Request_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_AtField, value) != true)) {
                    this.EP_Quote_Request_AtField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_At");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_Quote_Request_Rejection_Reason because 'B' is below 'R'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Request_By {
            get {
                return this.EP_Quote_Request_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_ByField, value) != true)) {
                    this.EP_Quote_Request_ByField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_By");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Quote_Request_YN because 'R' is lower than 'Y'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Request_Rejection_Reason {
            get {
                return this.EP_Quote_Request_Rejection_ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_Rejection_ReasonField, value) != true)) {
                    this.EP_Quote_Request_Rejection_ReasonField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_Rejection_Reason");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_Quote_Response_At, since "Req" and "Res" split at 'q' versus 's'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Request_YN {
            get {
                return this.EP_Quote_Request_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_YNField, value) != true)) {
                    this.EP_Quote_Request_YNField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_YN");
                }
            }
        }
        
        /// <summary>
        /// Each call allocates a fresh PropertyChangedEventArgs only when a subscriber exists, so
        /// setting values on an object nobody listens to costs no event allocation.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Response_At {
            get {
                return this.EP_Quote_Response_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Response_AtField, value) != true)) {
                    this.EP_Quote_Response_AtField = value;
                    this.RaisePropertyChanged("EP_Quote_Response_At");
                }
            }
        }
        
        /// <summary>
        /// Stored and sent as the exact text assigned. No trimming or case change happens on the
        /// way in or out.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Response_By {
            get {
                return this.EP_Quote_Response_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Response_ByField, value) != true)) {
                    this.EP_Quote_Response_ByField = value;
                    this.RaisePropertyChanged("EP_Quote_Response_By");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_Q" names. EP_RFQLevelIssuerYield follows because 'Q' is below 'R'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Quote_Response_YN {
            get {
                return this.EP_Quote_Response_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Response_YNField, value) != true)) {
                    this.EP_Quote_Response_YNField = value;
                    this.RaisePropertyChanged("EP_Quote_Response_YN");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_RFQLevelYield, since the names split at 'I' versus 'Y' after "EP_RFQLevel".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_RFQLevelIssuerYield {
            get {
                return this.EP_RFQLevelIssuerYieldField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_RFQLevelIssuerYieldField, value) != true)) {
                    this.EP_RFQLevelIssuerYieldField = value;
                    this.RaisePropertyChanged("EP_RFQLevelIssuerYield");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_RM_Margin because 'F' is lower than 'M' after "EP_R".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_RFQLevelYield {
            get {
                return this.EP_RFQLevelYieldField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_RFQLevelYieldField, value) != true)) {
                    this.EP_RFQLevelYieldField = value;
                    this.RaisePropertyChanged("EP_RFQLevelYield");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_RedirectAt because uppercase 'M' is below lowercase 'e'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// First of three "EP_Redirect" members, ordered At, By, YN by 'A', 'B' and 'Y'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_RedirectAt {
            get {
                return this.EP_RedirectAtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_RedirectAtField, value) != true)) {
                    this.EP_RedirectAtField = value;
                    this.RaisePropertyChanged("EP_RedirectAt");
                }
            }
        }
        
        /// <summary>
        /// The notification carries only the property name, not the old value. A handler that needs
        /// the previous text must have kept it itself.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_RedirectBy {
            get {
                return this.EP_RedirectByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_RedirectByField, value) != true)) {
                    this.EP_RedirectByField = value;
                    this.RaisePropertyChanged("EP_RedirectBy");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_Released_By, since "EP_Red" and "EP_Rel" split at 'd' versus 'l'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_RedirectYN {
            get {
                return this.EP_RedirectYNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_RedirectYNField, value) != true)) {
                    this.EP_RedirectYNField = value;
                    this.RaisePropertyChanged("EP_RedirectYN");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Remark1, because "EP_Rel" and "EP_Rem" split at 'l' versus 'm'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Released_By {
            get {
                return this.EP_Released_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Released_ByField, value) != true)) {
                    this.EP_Released_ByField = value;
                    this.RaisePropertyChanged("EP_Released_By");
                }
            }
        }
        
        /// <summary>
        /// Written just before EP_Remark2, ordered by the final digit.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Remark1 {
            get {
                return this.EP_Remark1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Remark1Field, value) != true)) {
                    this.EP_Remark1Field = value;
                    this.RaisePropertyChanged("EP_Remark1");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_R" names. EP_Schedule follows because 'R' is below 'S'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Remark2 {
            get {
                return this.EP_Remark2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Remark2Field, value) != true)) {
                    this.EP_Remark2Field = value;
                    this.RaisePropertyChanged("EP_Remark2");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_SecurityDescription, since "EP_Sc" and "EP_Se" split at 'c' versus 'e'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Schedule {
            get {
                return this.EP_ScheduleField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ScheduleField, value) != true)) {
                    this.EP_ScheduleField = value;
                    this.RaisePropertyChanged("EP_Schedule");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_SettlementOffset, because "EP_Sec" and "EP_Set" split at 'c' versus 't'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_SecurityDescription {
            get {
                return this.EP_SecurityDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SecurityDescriptionField, value) != true)) {
                    this.EP_SecurityDescriptionField = value;
                    this.RaisePropertyChanged("EP_SecurityDescription");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_SettlmentDate: after "EP_Settl", 'e' is lower than 'm'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_SettlementOffset {
            get {
                return this.EP_SettlementOffsetField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SettlementOffsetField, value) != true)) {
                    this.EP_SettlementOffsetField = value;
                    this.RaisePropertyChanged("EP_SettlementOffset");
                }
            }
        }
        
        /// <summary>
        /// Its element name carries this exact spelling, so a peer must use the same text for the
        /// element to be matched and the required check to pass.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_SettlmentDate {
            get {
                return this.EP_SettlmentDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SettlmentDateField, value) != true)) {
                    this.EP_SettlmentDateField = value;
                    this.RaisePropertyChanged("EP_SettlmentDate");
                }
            }
        }
        
        /// <summary>
        /// Comes after the "EP_Se" names at 'o' versus 'e', and before EP_StrikePercentage at 'o'
        /// versus 't'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_SolveFor {
            get {
                return this.EP_SolveForField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SolveForField, value) != true)) {
                    this.EP_SolveForField = value;
                    this.RaisePropertyChanged("EP_SolveFor");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_Symbol, since "EP_St" and "EP_Sy" split at 't' versus 'y'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        /// <summary>
        /// Last of the "EP_S" names. EP_Tenor follows because 'S' is below 'T'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Symbol {
            get {
                return this.EP_SymbolField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SymbolField, value) != true)) {
                    this.EP_SymbolField = value;
                    this.RaisePropertyChanged("EP_Symbol");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_TenorType because it is a full prefix of that name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Tenor {
            get {
                return this.EP_TenorField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TenorField, value) != true)) {
                    this.EP_TenorField = value;
                    this.RaisePropertyChanged("EP_Tenor");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_Text, since "EP_Ten" and "EP_Tex" split at 'n' versus 'x'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_TenorType {
            get {
                return this.EP_TenorTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TenorTypeField, value) != true)) {
                    this.EP_TenorTypeField = value;
                    this.RaisePropertyChanged("EP_TenorType");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_TimeInForce, since "EP_Te" and "EP_Ti" split at 'e' versus 'i'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Text {
            get {
                return this.EP_TextField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TextField, value) != true)) {
                    this.EP_TextField = value;
                    this.RaisePropertyChanged("EP_Text");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_TradeDate, since "EP_Ti" and "EP_Tr" split at 'i' versus 'r'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_TimeInForce {
            get {
                return this.EP_TimeInForceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TimeInForceField, value) != true)) {
                    this.EP_TimeInForceField = value;
                    this.RaisePropertyChanged("EP_TimeInForce");
                }
            }
        }
        
        /// <summary>
        /// Comes before every "EP_Trade_" member because 'D' is lower than '_'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_TradeDate {
            get {
                return this.EP_TradeDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TradeDateField, value) != true)) {
                    this.EP_TradeDateField = value;
                    this.RaisePropertyChanged("EP_TradeDate");
                }
            }
        }
        
        /// <summary>
        /// The "EP_Trade_" members follow in order Book, Export, Order, Proceed, by the letters
        /// 'B', 'E', 'O' and 'P'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Trade_Book_Status {
            get {
                return this.EP_Trade_Book_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Book_StatusField, value) != true)) {
                    this.EP_Trade_Book_StatusField = value;
                    this.RaisePropertyChanged("EP_Trade_Book_Status");
                }
            }
        }
        
        /// <summary>
        /// Accepts any text. Nothing here limits it to particular values, and nothing acts on it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Trade_Export_YN {
            get {
                return this.EP_Trade_Export_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Export_YNField, value) != true)) {
                    this.EP_Trade_Export_YNField = value;
                    this.RaisePropertyChanged("EP_Trade_Export_YN");
                }
            }
        }
        
        /// <summary>
        /// Precedes the three "EP_Trade_Proceed_" members because 'O' is below 'P'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Trade_Order_Status {
            get {
                return this.EP_Trade_Order_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Order_StatusField, value) != true)) {
                    this.EP_Trade_Order_StatusField = value;
                    this.RaisePropertyChanged("EP_Trade_Order_Status");
                }
            }
        }
        
        /// <summary>
        /// First of three "EP_Trade_Proceed_" members, ordered At, By, YN.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Trade_Proceed_At {
            get {
                return this.EP_Trade_Proceed_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Proceed_AtField, value) != true)) {
                    this.EP_Trade_Proceed_AtField = value;
                    this.RaisePropertyChanged("EP_Trade_Proceed_At");
                }
            }
        }
        
        /// <summary>
        /// Reading the property has no side effects. Only the setter raises PropertyChanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Trade_Proceed_By {
            get {
                return this.EP_Trade_Proceed_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Proceed_ByField, value) != true)) {
                    this.EP_Trade_Proceed_ByField = value;
                    this.RaisePropertyChanged("EP_Trade_Proceed_By");
                }
            }
        }
        
        /// <summary>
        /// Changing this member raises no event for the other "EP_Trade_Proceed_" members.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Trade_Proceed_YN {
            get {
                return this.EP_Trade_Proceed_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Proceed_YNField, value) != true)) {
                    this.EP_Trade_Proceed_YNField = value;
                    this.RaisePropertyChanged("EP_Trade_Proceed_YN");
                }
            }
        }
        
        /// <summary>
        /// Follows all "EP_Trade" names, since "EP_Trad" and "EP_Tran" split at 'd' versus 'n'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_TransactionTime {
            get {
                return this.EP_TransactionTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TransactionTimeField, value) != true)) {
                    this.EP_TransactionTimeField = value;
                    this.RaisePropertyChanged("EP_TransactionTime");
                }
            }
        }
        
        /// <summary>
        /// Last of the "EP_T" names: "EP_Tr" and "EP_Ty" split at 'r' versus 'y'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Type {
            get {
                return this.EP_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TypeField, value) != true)) {
                    this.EP_TypeField = value;
                    this.RaisePropertyChanged("EP_Type");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_UnderlyingCode1 because it is a full prefix of that name.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_UnderlyingCode {
            get {
                return this.EP_UnderlyingCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCodeField, value) != true)) {
                    this.EP_UnderlyingCodeField = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode");
                }
            }
        }
        
        /// <summary>
        /// The numbered underlying codes follow one another as 1, 2, 3, by their trailing digit.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_UnderlyingCode1 {
            get {
                return this.EP_UnderlyingCode1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCode1Field, value) != true)) {
                    this.EP_UnderlyingCode1Field = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode1");
                }
            }
        }
        
        /// <summary>
        /// Independent of EP_UnderlyingCode and the other numbered codes. Setting one copies
        /// nothing into the rest.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_UnderlyingCode2 {
            get {
                return this.EP_UnderlyingCode2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCode2Field, value) != true)) {
                    this.EP_UnderlyingCode2Field = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode2");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_UnderlyingCode_Type because '3' (0x33) is lower than '_' (0x5F).
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_UnderlyingCode3 {
            get {
                return this.EP_UnderlyingCode3Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCode3Field, value) != true)) {
                    this.EP_UnderlyingCode3Field = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode3");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_UnderlyingProduct, since 'C' is below 'P' after "EP_Underlying".
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_UnderlyingCode_Type {
            get {
                return this.EP_UnderlyingCode_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCode_TypeField, value) != true)) {
                    this.EP_UnderlyingCode_TypeField = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode_Type");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_Updated_At, since "EP_Un" and "EP_Up" split at 'n' versus 'p'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_UnderlyingProduct {
            get {
                return this.EP_UnderlyingProductField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingProductField, value) != true)) {
                    this.EP_UnderlyingProductField = value;
                    this.RaisePropertyChanged("EP_UnderlyingProduct");
                }
            }
        }
        
        /// <summary>
        /// Comes before EP_Updated_By at 'A' versus 'B'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Updated_At {
            get {
                return this.EP_Updated_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Updated_AtField, value) != true)) {
                    this.EP_Updated_AtField = value;
                    this.RaisePropertyChanged("EP_Updated_At");
                }
            }
        }
        
        /// <summary>
        /// Precedes EP_Upfront, since "EP_Upd" and "EP_Upf" split at 'd' versus 'f'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_Updated_By {
            get {
                return this.EP_Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Updated_ByField, value) != true)) {
                    this.EP_Updated_ByField = value;
                    this.RaisePropertyChanged("EP_Updated_By");
                }
            }
        }
        
        /// <summary>
        /// Sorted before EP_UserInputUpfront, since "EP_Up" and "EP_Us" split at 'p' versus 's'.
        /// The two hold separate text, and neither setter writes to the other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        /// Last of the "EP_U" names. EP_ValidUntilTime follows because 'U' is below 'V'.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_UserInputUpfront {
            get {
                return this.EP_UserInputUpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UserInputUpfrontField, value) != true)) {
                    this.EP_UserInputUpfrontField = value;
                    this.RaisePropertyChanged("EP_UserInputUpfront");
                }
            }
        }
        
        /// <summary>
        /// Stored as text. Nothing here compares it with a clock or acts when it passes.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_ValidUntilTime {
            get {
                return this.EP_ValidUntilTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ValidUntilTimeField, value) != true)) {
                    this.EP_ValidUntilTimeField = value;
                    this.RaisePropertyChanged("EP_ValidUntilTime");
                }
            }
        }

        /// <summary>
        /// Written last: after "EP_", the lowercase 'c' sorts above every uppercase letter and the
        /// underscore, so this element follows EP_ValidUntilTime. A peer that places it earlier
        /// does not get it matched.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        internal string EP_conversionStrikePercentage
        {
            get
            {
                return this.EP_conversionStrikePercentageField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EP_conversionStrikePercentageField, value) != true))
                {
                    this.EP_conversionStrikePercentageField = value;
                    this.RaisePropertyChanged("EP_conversionStrikePercentage");
                }
            }
        }

        /// <summary>
        /// Field-like event. Subscribers are held by this instance until they unsubscribe, and its
        /// backing delegate is what RaisePropertyChanged reads.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Shared by every data setter, and protected so a derived type can raise notifications for
        /// its own members. Passing a name that matches no property still raises the event with
        /// that text.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the delegate into a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null reference.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers the delegate is null, and the method returns without allocating
            // event arguments.
            if ((propertyChanged != null)) {
                // Invokes every attached handler in subscription order, with this instance as
                // sender. An exception from one handler stops the ones after it.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

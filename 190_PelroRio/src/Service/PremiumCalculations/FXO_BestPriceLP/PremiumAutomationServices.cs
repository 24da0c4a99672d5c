namespace PelroRio.Service.PremiumCalculations.FXO_BestPriceLP {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseParameters", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts" +
        ".FXOBestPrice")]
    [System.SerializableAttribute()]
    public class ResponseParameters : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BestPriceProviderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Client_Prem_DirField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long DCDRFQIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double DeltaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Delta_CcyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ErrorMessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExternalQuoteIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime FixingDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ForwardRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double GammaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double IR1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double IR2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime MaturityDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MultiLeg_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string O_BestPriceLogField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string O_DCDRFQIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PremiumField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PremiumAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PremiumPerRecdFromCptyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProviderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long QuoteIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime QuoteResponseAtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ResponseReceivedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double SpotField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double StrikeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double ThetaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime TradeDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ValidResponseReceivedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ValidTillField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ValueDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double VegaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Vega_CcyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double VolatilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double delta_AmtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isSignedPremField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BestPriceProvider {
            get {
                return this.BestPriceProviderField;
            }
            set {
                if ((object.ReferenceEquals(this.BestPriceProviderField, value) != true)) {
                    this.BestPriceProviderField = value;
                    this.RaisePropertyChanged("BestPriceProvider");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Client_Prem_Dir {
            get {
                return this.Client_Prem_DirField;
            }
            set {
                if ((object.ReferenceEquals(this.Client_Prem_DirField, value) != true)) {
                    this.Client_Prem_DirField = value;
                    this.RaisePropertyChanged("Client_Prem_Dir");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long DCDRFQID {
            get {
                return this.DCDRFQIDField;
            }
            set {
                if ((this.DCDRFQIDField.Equals(value) != true)) {
                    this.DCDRFQIDField = value;
                    this.RaisePropertyChanged("DCDRFQID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Delta {
            get {
                return this.DeltaField;
            }
            set {
                if ((this.DeltaField.Equals(value) != true)) {
                    this.DeltaField = value;
                    this.RaisePropertyChanged("Delta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Delta_Ccy {
            get {
                return this.Delta_CcyField;
            }
            set {
                if ((object.ReferenceEquals(this.Delta_CcyField, value) != true)) {
                    this.Delta_CcyField = value;
                    this.RaisePropertyChanged("Delta_Ccy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get {
                return this.ErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ErrorMessageField, value) != true)) {
                    this.ErrorMessageField = value;
                    this.RaisePropertyChanged("ErrorMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExternalQuoteID {
            get {
                return this.ExternalQuoteIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ExternalQuoteIDField, value) != true)) {
                    this.ExternalQuoteIDField = value;
                    this.RaisePropertyChanged("ExternalQuoteID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime FixingDate {
            get {
                return this.FixingDateField;
            }
            set {
                if ((this.FixingDateField.Equals(value) != true)) {
                    this.FixingDateField = value;
                    this.RaisePropertyChanged("FixingDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double ForwardRate {
            get {
                return this.ForwardRateField;
            }
            set {
                if ((this.ForwardRateField.Equals(value) != true)) {
                    this.ForwardRateField = value;
                    this.RaisePropertyChanged("ForwardRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Gamma {
            get {
                return this.GammaField;
            }
            set {
                if ((this.GammaField.Equals(value) != true)) {
                    this.GammaField = value;
                    this.RaisePropertyChanged("Gamma");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double IR1 {
            get {
                return this.IR1Field;
            }
            set {
                if ((this.IR1Field.Equals(value) != true)) {
                    this.IR1Field = value;
                    this.RaisePropertyChanged("IR1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double IR2 {
            get {
                return this.IR2Field;
            }
            set {
                if ((this.IR2Field.Equals(value) != true)) {
                    this.IR2Field = value;
                    this.RaisePropertyChanged("IR2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime MaturityDate {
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MultiLeg_YN {
            get {
                return this.MultiLeg_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.MultiLeg_YNField, value) != true)) {
                    this.MultiLeg_YNField = value;
                    this.RaisePropertyChanged("MultiLeg_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string O_BestPriceLog {
            get {
                return this.O_BestPriceLogField;
            }
            set {
                if ((object.ReferenceEquals(this.O_BestPriceLogField, value) != true)) {
                    this.O_BestPriceLogField = value;
                    this.RaisePropertyChanged("O_BestPriceLog");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string O_DCDRFQID {
            get {
                return this.O_DCDRFQIDField;
            }
            set {
                if ((object.ReferenceEquals(this.O_DCDRFQIDField, value) != true)) {
                    this.O_DCDRFQIDField = value;
                    this.RaisePropertyChanged("O_DCDRFQID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Premium {
            get {
                return this.PremiumField;
            }
            set {
                if ((this.PremiumField.Equals(value) != true)) {
                    this.PremiumField = value;
                    this.RaisePropertyChanged("Premium");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PremiumAmount {
            get {
                return this.PremiumAmountField;
            }
            set {
                if ((this.PremiumAmountField.Equals(value) != true)) {
                    this.PremiumAmountField = value;
                    this.RaisePropertyChanged("PremiumAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double PremiumPerRecdFromCpty {
            get {
                return this.PremiumPerRecdFromCptyField;
            }
            set {
                if ((this.PremiumPerRecdFromCptyField.Equals(value) != true)) {
                    this.PremiumPerRecdFromCptyField = value;
                    this.RaisePropertyChanged("PremiumPerRecdFromCpty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Priority {
            get {
                return this.PriorityField;
            }
            set {
                if ((this.PriorityField.Equals(value) != true)) {
                    this.PriorityField = value;
                    this.RaisePropertyChanged("Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Provider {
            get {
                return this.ProviderField;
            }
            set {
                if ((object.ReferenceEquals(this.ProviderField, value) != true)) {
                    this.ProviderField = value;
                    this.RaisePropertyChanged("Provider");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long QuoteId {
            get {
                return this.QuoteIdField;
            }
            set {
                if ((this.QuoteIdField.Equals(value) != true)) {
                    this.QuoteIdField = value;
                    this.RaisePropertyChanged("QuoteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime QuoteResponseAt {
            get {
                return this.QuoteResponseAtField;
            }
            set {
                if ((this.QuoteResponseAtField.Equals(value) != true)) {
                    this.QuoteResponseAtField = value;
                    this.RaisePropertyChanged("QuoteResponseAt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResponseReceived {
            get {
                return this.ResponseReceivedField;
            }
            set {
                if ((this.ResponseReceivedField.Equals(value) != true)) {
                    this.ResponseReceivedField = value;
                    this.RaisePropertyChanged("ResponseReceived");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Spot {
            get {
                return this.SpotField;
            }
            set {
                if ((this.SpotField.Equals(value) != true)) {
                    this.SpotField = value;
                    this.RaisePropertyChanged("Spot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Strike {
            get {
                return this.StrikeField;
            }
            set {
                if ((this.StrikeField.Equals(value) != true)) {
                    this.StrikeField = value;
                    this.RaisePropertyChanged("Strike");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Theta {
            get {
                return this.ThetaField;
            }
            set {
                if ((this.ThetaField.Equals(value) != true)) {
                    this.ThetaField = value;
                    this.RaisePropertyChanged("Theta");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TradeDate {
            get {
                return this.TradeDateField;
            }
            set {
                if ((this.TradeDateField.Equals(value) != true)) {
                    this.TradeDateField = value;
                    this.RaisePropertyChanged("TradeDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ValidResponseReceived {
            get {
                return this.ValidResponseReceivedField;
            }
            set {
                if ((this.ValidResponseReceivedField.Equals(value) != true)) {
                    this.ValidResponseReceivedField = value;
                    this.RaisePropertyChanged("ValidResponseReceived");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ValidTill {
            get {
                return this.ValidTillField;
            }
            set {
                if ((this.ValidTillField.Equals(value) != true)) {
                    this.ValidTillField = value;
                    this.RaisePropertyChanged("ValidTill");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ValueDate {
            get {
                return this.ValueDateField;
            }
            set {
                if ((this.ValueDateField.Equals(value) != true)) {
                    this.ValueDateField = value;
                    this.RaisePropertyChanged("ValueDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Vega {
            get {
                return this.VegaField;
            }
            set {
                if ((this.VegaField.Equals(value) != true)) {
                    this.VegaField = value;
                    this.RaisePropertyChanged("Vega");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Vega_Ccy {
            get {
                return this.Vega_CcyField;
            }
            set {
                if ((object.ReferenceEquals(this.Vega_CcyField, value) != true)) {
                    this.Vega_CcyField = value;
                    this.RaisePropertyChanged("Vega_Ccy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Volatility {
            get {
                return this.VolatilityField;
            }
            set {
                if ((this.VolatilityField.Equals(value) != true)) {
                    this.VolatilityField = value;
                    this.RaisePropertyChanged("Volatility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double delta_Amt {
            get {
                return this.delta_AmtField;
            }
            set {
                if ((this.delta_AmtField.Equals(value) != true)) {
                    this.delta_AmtField = value;
                    this.RaisePropertyChanged("delta_Amt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isSignedPrem {
            get {
                return this.isSignedPremField;
            }
            set {
                if ((this.isSignedPremField.Equals(value) != true)) {
                    this.isSignedPremField = value;
                    this.RaisePropertyChanged("isSignedPrem");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestTradeBookParameters", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts" +
        ".FXOBestPrice")]
    [System.SerializableAttribute()]
    public class RequestTradeBookParameters : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Cust_Prem_AmtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DCD_RFQIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long EntityIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string External_RFQIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LoginIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceProviderNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductCodeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Cust_Prem_Amt {
            get {
                return this.Cust_Prem_AmtField;
            }
            set {
                if ((object.ReferenceEquals(this.Cust_Prem_AmtField, value) != true)) {
                    this.Cust_Prem_AmtField = value;
                    this.RaisePropertyChanged("Cust_Prem_Amt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DCD_RFQId {
            get {
                return this.DCD_RFQIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DCD_RFQIdField, value) != true)) {
                    this.DCD_RFQIdField = value;
                    this.RaisePropertyChanged("DCD_RFQId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long EntityId {
            get {
                return this.EntityIdField;
            }
            set {
                if ((this.EntityIdField.Equals(value) != true)) {
                    this.EntityIdField = value;
                    this.RaisePropertyChanged("EntityId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_RFQId {
            get {
                return this.External_RFQIdField;
            }
            set {
                if ((object.ReferenceEquals(this.External_RFQIdField, value) != true)) {
                    this.External_RFQIdField = value;
                    this.RaisePropertyChanged("External_RFQId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LoginId {
            get {
                return this.LoginIdField;
            }
            set {
                if ((object.ReferenceEquals(this.LoginIdField, value) != true)) {
                    this.LoginIdField = value;
                    this.RaisePropertyChanged("LoginId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceProviderName {
            get {
                return this.PriceProviderNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceProviderNameField, value) != true)) {
                    this.PriceProviderNameField = value;
                    this.RaisePropertyChanged("PriceProviderName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ProductCode {
            get {
                return this.ProductCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductCodeField, value) != true)) {
                    this.ProductCodeField = value;
                    this.RaisePropertyChanged("ProductCode");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ResponseTradeBookParameters", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts" +
        ".FXOBestPrice")]
    [System.SerializableAttribute()]
    public class ResponseTradeBookParameters : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string External_ExecutionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string External_RFQIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string External_TradeDoneAtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string External_TradeIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RejectionReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isOrderRejectedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isProcessCompletedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_ExecutionID {
            get {
                return this.External_ExecutionIDField;
            }
            set {
                if ((object.ReferenceEquals(this.External_ExecutionIDField, value) != true)) {
                    this.External_ExecutionIDField = value;
                    this.RaisePropertyChanged("External_ExecutionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_RFQID {
            get {
                return this.External_RFQIDField;
            }
            set {
                if ((object.ReferenceEquals(this.External_RFQIDField, value) != true)) {
                    this.External_RFQIDField = value;
                    this.RaisePropertyChanged("External_RFQID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_TradeDoneAt {
            get {
                return this.External_TradeDoneAtField;
            }
            set {
                if ((object.ReferenceEquals(this.External_TradeDoneAtField, value) != true)) {
                    this.External_TradeDoneAtField = value;
                    this.RaisePropertyChanged("External_TradeDoneAt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string External_TradeID {
            get {
                return this.External_TradeIDField;
            }
            set {
                if ((object.ReferenceEquals(this.External_TradeIDField, value) != true)) {
                    this.External_TradeIDField = value;
                    this.RaisePropertyChanged("External_TradeID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RejectionReason {
            get {
                return this.RejectionReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.RejectionReasonField, value) != true)) {
                    this.RejectionReasonField = value;
                    this.RaisePropertyChanged("RejectionReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isOrderRejected {
            get {
                return this.isOrderRejectedField;
            }
            set {
                if ((this.isOrderRejectedField.Equals(value) != true)) {
                    this.isOrderRejectedField = value;
                    this.RaisePropertyChanged("isOrderRejected");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool isProcessCompleted {
            get {
                return this.isProcessCompletedField;
            }
            set {
                if ((this.isProcessCompletedField.Equals(value) != true)) {
                    this.isProcessCompletedField = value;
                    this.RaisePropertyChanged("isProcessCompleted");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FinIQFXOBestPriceClient : System.ServiceModel.ClientBase<PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.IFinIQFXOBestPrice>, PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.IFinIQFXOBestPrice {
        
        public FinIQFXOBestPriceClient() {
        }
        
        public FinIQFXOBestPriceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FinIQFXOBestPriceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FinIQFXOBestPriceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FinIQFXOBestPriceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.ResponseParameters[] GetFXOPriceFromExternalProviders(PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.RequestParameters oRequestParameters) {
            return base.Channel.GetFXOPriceFromExternalProviders(oRequestParameters);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.ResponseParameters[]> GetFXOPriceFromExternalProvidersAsync(PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.RequestParameters oRequestParameters) {
            return base.Channel.GetFXOPriceFromExternalProvidersAsync(oRequestParameters);
        }
        
        public PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.ResponseTradeBookParameters FXOBookTradeAndGetExternalTradeNumber(PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.RequestTradeBookParameters oRequestParameters) {
            return base.Channel.FXOBookTradeAndGetExternalTradeNumber(oRequestParameters);
        }
        
        public System.Threading.Tasks.Task<PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.ResponseTradeBookParameters> FXOBookTradeAndGetExternalTradeNumberAsync(PelroRio.Service.PremiumCalculations.FXO_BestPriceLP.RequestTradeBookParameters oRequestParameters) {
            return base.Channel.FXOBookTradeAndGetExternalTradeNumberAsync(oRequestParameters);
        }
    }
}

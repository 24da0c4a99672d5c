using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using PelroRio.DataContracts.FXCash.Enums;


namespace PelroRio.Services.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/19/APR/2018/FXBestPriceBookingResponseDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/19/APR/2018/FXBestPriceBookingResponseDTO", IsNullable=true)]
    public class FXBestPriceBookingResponseDTO {
        
        private PriceProviderResponseDTO priceResponseField;

        private decimal nearLegClientRateField;

        private bool nearLegClientRateFieldSpecified;

        private decimal farLegClientRateField;

        private bool farLegClientRateFieldSpecified;

        private decimal rMSpreadField;

        private bool rMSpreadFieldSpecified;

        private StickyRateParameter stickyTypeField;

        private bool stickyTypeFieldSpecified;

        private ResponseDetailsDTO responseDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PriceProviderResponseDTO PriceResponse {
            get {
                return this.priceResponseField;
            }
            set {
                this.priceResponseField = value;
            }
        }
        
        /// <remarks/>
        public decimal NearLegClientRate {
            get {
                return this.nearLegClientRateField;
            }
            set {
                this.nearLegClientRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NearLegClientRateSpecified {
            get {
                return this.nearLegClientRateFieldSpecified;
            }
            set {
                this.nearLegClientRateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal FarLegClientRate {
            get {
                return this.farLegClientRateField;
            }
            set {
                this.farLegClientRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FarLegClientRateSpecified {
            get {
                return this.farLegClientRateFieldSpecified;
            }
            set {
                this.farLegClientRateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public decimal RMSpread {
            get {
                return this.rMSpreadField;
            }
            set {
                this.rMSpreadField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RMSpreadSpecified {
            get {
                return this.rMSpreadFieldSpecified;
            }
            set {
                this.rMSpreadFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public StickyRateParameter StickyType {
            get {
                return this.stickyTypeField;
            }
            set {
                this.stickyTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StickyTypeSpecified {
            get {
                return this.stickyTypeFieldSpecified;
            }
            set {
                this.stickyTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public ResponseDetailsDTO ResponseDetails {
            get {
                return this.responseDetailsField;
            }
            set {
                this.responseDetailsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/02/APR/2018/PriceProviderResponseDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/02/APR/2018/PriceProviderResponseDTO", IsNullable=true)]
    public class PriceProviderResponseDTO {
        
        private long quoteIdField;

        private bool quoteIdFieldSpecified;

        private string externalQuoteIDField;

        private System.Nullable<System.DateTime> quoteResponseAtField;

        private bool quoteResponseAtFieldSpecified;

        private System.Nullable<System.DateTime> quoteValidTillField;

        private bool quoteValidTillFieldSpecified;

        private bool validResponseReceivedField;

        private bool validResponseReceivedFieldSpecified;

        private bool responseReceivedField;

        private bool responseReceivedFieldSpecified;

        private int priorityField;

        private bool priorityFieldSpecified;

        private System.Nullable<System.DateTime> tradeDateField;

        private bool tradeDateFieldSpecified;

        private System.Nullable<System.DateTime> nearValueDateField;

        private bool nearValueDateFieldSpecified;

        private System.Nullable<System.DateTime> nearFixingDateField;

        private bool nearFixingDateFieldSpecified;

        private System.Nullable<System.DateTime> nearMaturityDateField;

        private bool nearMaturityDateFieldSpecified;

        private System.Nullable<double> nearSpotRateField;

        private bool nearSpotRateFieldSpecified;

        private System.Nullable<double> nearSwapPointField;

        private bool nearSwapPointFieldSpecified;

        private System.Nullable<double> nearForwardRateField;

        private bool nearForwardRateFieldSpecified;

        private System.Nullable<System.DateTime> farValueDateField;

        private bool farValueDateFieldSpecified;

        private System.Nullable<System.DateTime> farFixingDateField;

        private bool farFixingDateFieldSpecified;

        private System.Nullable<System.DateTime> farMaturityDateField;

        private bool farMaturityDateFieldSpecified;

        private System.Nullable<double> farSpotRateField;

        private bool farSpotRateFieldSpecified;

        private System.Nullable<double> farSwapPointField;

        private bool farSwapPointFieldSpecified;

        private System.Nullable<double> farForwardRateField;

        private bool farForwardRateFieldSpecified;

        private string priceProviderCodeField;

        private string bestPriceProviderField;

        private string fXCash_RFQIDField;

        private string bestPriceLogField;

        private string quoteAckStatusField;

        private string rejectionReasonField;

        private string quoteRequestIdField;

        private string priceProviderIdField;

        private System.Nullable<double> allInSwapPointsField;

        private bool allInSwapPointsFieldSpecified;
        
        /// <remarks/>
        public long QuoteId {
            get {
                return this.quoteIdField;
            }
            set {
                this.quoteIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuoteIdSpecified {
            get {
                return this.quoteIdFieldSpecified;
            }
            set {
                this.quoteIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExternalQuoteID {
            get {
                return this.externalQuoteIDField;
            }
            set {
                this.externalQuoteIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> QuoteResponseAt {
            get {
                return this.quoteResponseAtField;
            }
            set {
                this.quoteResponseAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuoteResponseAtSpecified {
            get {
                return this.quoteResponseAtFieldSpecified;
            }
            set {
                this.quoteResponseAtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> QuoteValidTill {
            get {
                return this.quoteValidTillField;
            }
            set {
                this.quoteValidTillField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool QuoteValidTillSpecified {
            get {
                return this.quoteValidTillFieldSpecified;
            }
            set {
                this.quoteValidTillFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ValidResponseReceived {
            get {
                return this.validResponseReceivedField;
            }
            set {
                this.validResponseReceivedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ValidResponseReceivedSpecified {
            get {
                return this.validResponseReceivedFieldSpecified;
            }
            set {
                this.validResponseReceivedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool ResponseReceived {
            get {
                return this.responseReceivedField;
            }
            set {
                this.responseReceivedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResponseReceivedSpecified {
            get {
                return this.responseReceivedFieldSpecified;
            }
            set {
                this.responseReceivedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PrioritySpecified {
            get {
                return this.priorityFieldSpecified;
            }
            set {
                this.priorityFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> TradeDate {
            get {
                return this.tradeDateField;
            }
            set {
                this.tradeDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TradeDateSpecified {
            get {
                return this.tradeDateFieldSpecified;
            }
            set {
                this.tradeDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> NearValueDate {
            get {
                return this.nearValueDateField;
            }
            set {
                this.nearValueDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NearValueDateSpecified {
            get {
                return this.nearValueDateFieldSpecified;
            }
            set {
                this.nearValueDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> NearFixingDate {
            get {
                return this.nearFixingDateField;
            }
            set {
                this.nearFixingDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NearFixingDateSpecified {
            get {
                return this.nearFixingDateFieldSpecified;
            }
            set {
                this.nearFixingDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> NearMaturityDate {
            get {
                return this.nearMaturityDateField;
            }
            set {
                this.nearMaturityDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NearMaturityDateSpecified {
            get {
                return this.nearMaturityDateFieldSpecified;
            }
            set {
                this.nearMaturityDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> NearSpotRate {
            get {
                return this.nearSpotRateField;
            }
            set {
                this.nearSpotRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NearSpotRateSpecified {
            get {
                return this.nearSpotRateFieldSpecified;
            }
            set {
                this.nearSpotRateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> NearSwapPoint {
            get {
                return this.nearSwapPointField;
            }
            set {
                this.nearSwapPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NearSwapPointSpecified {
            get {
                return this.nearSwapPointFieldSpecified;
            }
            set {
                this.nearSwapPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> NearForwardRate {
            get {
                return this.nearForwardRateField;
            }
            set {
                this.nearForwardRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NearForwardRateSpecified {
            get {
                return this.nearForwardRateFieldSpecified;
            }
            set {
                this.nearForwardRateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FarValueDate {
            get {
                return this.farValueDateField;
            }
            set {
                this.farValueDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FarValueDateSpecified {
            get {
                return this.farValueDateFieldSpecified;
            }
            set {
                this.farValueDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FarFixingDate {
            get {
                return this.farFixingDateField;
            }
            set {
                this.farFixingDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FarFixingDateSpecified {
            get {
                return this.farFixingDateFieldSpecified;
            }
            set {
                this.farFixingDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> FarMaturityDate {
            get {
                return this.farMaturityDateField;
            }
            set {
                this.farMaturityDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FarMaturityDateSpecified {
            get {
                return this.farMaturityDateFieldSpecified;
            }
            set {
                this.farMaturityDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> FarSpotRate {
            get {
                return this.farSpotRateField;
            }
            set {
                this.farSpotRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FarSpotRateSpecified {
            get {
                return this.farSpotRateFieldSpecified;
            }
            set {
                this.farSpotRateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> FarSwapPoint {
            get {
                return this.farSwapPointField;
            }
            set {
                this.farSwapPointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FarSwapPointSpecified {
            get {
                return this.farSwapPointFieldSpecified;
            }
            set {
                this.farSwapPointFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> FarForwardRate {
            get {
                return this.farForwardRateField;
            }
            set {
                this.farForwardRateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FarForwardRateSpecified {
            get {
                return this.farForwardRateFieldSpecified;
            }
            set {
                this.farForwardRateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PriceProviderCode {
            get {
                return this.priceProviderCodeField;
            }
            set {
                this.priceProviderCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BestPriceProvider {
            get {
                return this.bestPriceProviderField;
            }
            set {
                this.bestPriceProviderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FXCash_RFQID {
            get {
                return this.fXCash_RFQIDField;
            }
            set {
                this.fXCash_RFQIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BestPriceLog {
            get {
                return this.bestPriceLogField;
            }
            set {
                this.bestPriceLogField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteAckStatus {
            get {
                return this.quoteAckStatusField;
            }
            set {
                this.quoteAckStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RejectionReason {
            get {
                return this.rejectionReasonField;
            }
            set {
                this.rejectionReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteRequestId {
            get {
                return this.quoteRequestIdField;
            }
            set {
                this.quoteRequestIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PriceProviderId {
            get {
                return this.priceProviderIdField;
            }
            set {
                this.priceProviderIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> AllInSwapPoints {
            get {
                return this.allInSwapPointsField;
            }
            set {
                this.allInSwapPointsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AllInSwapPointsSpecified {
            get {
                return this.allInSwapPointsFieldSpecified;
            }
            set {
                this.allInSwapPointsFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/07/MAR/2018/ResponseDetailsDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/07/MAR/2018/ResponseDetailsDTO", IsNullable=true)]
    public class ResponseDetailsDTO {
        
        private string codeField;

        private string descriptionField;
        
        private string remarkField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/07/MAR/2018/PelroRioResponseHeaderDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/07/MAR/2018/PelroRioResponseHeaderDTO", IsNullable=true)]
    public class PelroRioResponseHeaderDTO : PelroRioMessageHeaderDTO {
        
        private string responseAtField;
        
        private string statusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ResponseAt {
            get {
                return this.responseAtField;
            }
            set {
                this.responseAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PelroRioRequestHeaderDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PelroRioResponseHeaderDTO))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/07/MAR/2018/PelroRioMessageHeaderDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/07/MAR/2018/PelroRioMessageHeaderDTO", IsNullable=true)]
    public class PelroRioMessageHeaderDTO {
        
        private string entityCodeField;
        
        private string loginIDField;
        
        private string sourceSystemField;
        
        private string machineIPField;
        
        private string requestIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EntityCode {
            get {
                return this.entityCodeField;
            }
            set {
                this.entityCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginID {
            get {
                return this.loginIDField;
            }
            set {
                this.loginIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SourceSystem {
            get {
                return this.sourceSystemField;
            }
            set {
                this.sourceSystemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MachineIP {
            get {
                return this.machineIPField;
            }
            set {
                this.machineIPField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestID {
            get {
                return this.requestIDField;
            }
            set {
                this.requestIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/07/MAR/2018/PelroRioRequestHeaderDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/07/MAR/2018/PelroRioRequestHeaderDTO", IsNullable=true)]
    public class PelroRioRequestHeaderDTO : PelroRioMessageHeaderDTO {
        
        private string requestAtField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RequestAt {
            get {
                return this.requestAtField;
            }
            set {
                this.requestAtField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/19/APR/2018/FinTELREREXBestPriceBookingResponseDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/19/APR/2018/FinTELREREXBestPriceBookingResponseDTO", IsNullable=true)]
    public class FinTELREREXBestPriceBookingResponseDTO {
        
        private PelroRioResponseHeaderDTO pelroRioResponseHeaderField;

        private FXBestPriceBookingResponseDTO bestPriceBookingResponseDTOField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRioResponseHeaderDTO PelroRioResponseHeader {
            get {
                return this.pelroRioResponseHeaderField;
            }
            set {
                this.pelroRioResponseHeaderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FXBestPriceBookingResponseDTO BestPriceBookingResponseDTO {
            get {
                return this.bestPriceBookingResponseDTOField;
            }
            set {
                this.bestPriceBookingResponseDTOField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class GetFXPriceFromExternalProviders {
        
        private FinTELREREXBestPriceRequestDTO oFXBestPriceRequestDTOField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FinTELREREXBestPriceRequestDTO oFXBestPriceRequestDTO {
            get {
                return this.oFXBestPriceRequestDTOField;
            }
            set {
                this.oFXBestPriceRequestDTOField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/02/APR/2018/FinTELREREXBestPriceRequestDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/02/APR/2018/FinTELREREXBestPriceRequestDTO", IsNullable=true)]
    public class FinTELREREXBestPriceRequestDTO {
        
        private PelroRioRequestHeaderDTO pelroRioRequestHeaderField;

        private FXBestPriceRequestDTO bestPriceEnquiryRequestField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public PelroRioRequestHeaderDTO PelroRioRequestHeader {
            get {
                return this.pelroRioRequestHeaderField;
            }
            set {
                this.pelroRioRequestHeaderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public FXBestPriceRequestDTO BestPriceEnquiryRequest {
            get {
                return this.bestPriceEnquiryRequestField;
            }
            set {
                this.bestPriceEnquiryRequestField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/27/MAR/2018/FXBestPriceRequestDTO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/27/MAR/2018/FXBestPriceRequestDTO", IsNullable=true)]
    public class FXBestPriceRequestDTO {
        
        private long fXCash_RFQ_IdField;

        private bool fXCash_RFQ_IdFieldSpecified;

        private RFQDetailsDTO oRFQDetailsField;

        private string clientDirectionField;

        private PelroRioPricingType pricingTypeField;

        private bool pricingTypeFieldSpecified;

        private string priceProvidersField;

        private int maxQuoteTimeOutField;

        private bool maxQuoteTimeOutFieldSpecified;

        private int minQuoteTimeOutForFirstQuoteRFQField;

        private bool minQuoteTimeOutForFirstQuoteRFQFieldSpecified;

        private int minQuoteValidityPeriodRFQField;

        private bool minQuoteValidityPeriodRFQFieldSpecified;

        private bool useMaxTimeToLiveField;

        private bool useMaxTimeToLiveFieldSpecified;

        private int maxTimeToLiveField;

        private bool maxTimeToLiveFieldSpecified;

        private bool ignoreValidTillField;

        private bool ignoreValidTillFieldSpecified;

        private PelroRioExternalPricingMode pricingModeField;

        private bool pricingModeFieldSpecified;

        private string productCodeField;
        
        /// <remarks/>
        public long FXCash_RFQ_Id {
            get {
                return this.fXCash_RFQ_IdField;
            }
            set {
                this.fXCash_RFQ_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FXCash_RFQ_IdSpecified {
            get {
                return this.fXCash_RFQ_IdFieldSpecified;
            }
            set {
                this.fXCash_RFQ_IdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public RFQDetailsDTO oRFQDetails {
            get {
                return this.oRFQDetailsField;
            }
            set {
                this.oRFQDetailsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientDirection {
            get {
                return this.clientDirectionField;
            }
            set {
                this.clientDirectionField = value;
            }
        }
        
        /// <remarks/>
        public PelroRioPricingType PricingType {
            get {
                return this.pricingTypeField;
            }
            set {
                this.pricingTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PricingTypeSpecified {
            get {
                return this.pricingTypeFieldSpecified;
            }
            set {
                this.pricingTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PriceProviders {
            get {
                return this.priceProvidersField;
            }
            set {
                this.priceProvidersField = value;
            }
        }
        
        /// <remarks/>
        public int MaxQuoteTimeOut {
            get {
                return this.maxQuoteTimeOutField;
            }
            set {
                this.maxQuoteTimeOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxQuoteTimeOutSpecified {
            get {
                return this.maxQuoteTimeOutFieldSpecified;
            }
            set {
                this.maxQuoteTimeOutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int MinQuoteTimeOutForFirstQuoteRFQ {
            get {
                return this.minQuoteTimeOutForFirstQuoteRFQField;
            }
            set {
                this.minQuoteTimeOutForFirstQuoteRFQField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinQuoteTimeOutForFirstQuoteRFQSpecified {
            get {
                return this.minQuoteTimeOutForFirstQuoteRFQFieldSpecified;
            }
            set {
                this.minQuoteTimeOutForFirstQuoteRFQFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int MinQuoteValidityPeriodRFQ {
            get {
                return this.minQuoteValidityPeriodRFQField;
            }
            set {
                this.minQuoteValidityPeriodRFQField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinQuoteValidityPeriodRFQSpecified {
            get {
                return this.minQuoteValidityPeriodRFQFieldSpecified;
            }
            set {
                this.minQuoteValidityPeriodRFQFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool UseMaxTimeToLive {
            get {
                return this.useMaxTimeToLiveField;
            }
            set {
                this.useMaxTimeToLiveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UseMaxTimeToLiveSpecified {
            get {
                return this.useMaxTimeToLiveFieldSpecified;
            }
            set {
                this.useMaxTimeToLiveFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int MaxTimeToLive {
            get {
                return this.maxTimeToLiveField;
            }
            set {
                this.maxTimeToLiveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxTimeToLiveSpecified {
            get {
                return this.maxTimeToLiveFieldSpecified;
            }
            set {
                this.maxTimeToLiveFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool IgnoreValidTill {
            get {
                return this.ignoreValidTillField;
            }
            set {
                this.ignoreValidTillField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IgnoreValidTillSpecified {
            get {
                return this.ignoreValidTillFieldSpecified;
            }
            set {
                this.ignoreValidTillFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PelroRioExternalPricingMode PricingMode {
            get {
                return this.pricingModeField;
            }
            set {
                this.pricingModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PricingModeSpecified {
            get {
                return this.pricingModeFieldSpecified;
            }
            set {
                this.pricingModeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
    }
}

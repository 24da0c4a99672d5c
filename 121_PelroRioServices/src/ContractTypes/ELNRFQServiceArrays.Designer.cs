using PelroRio.Services.ELNRFQ;
namespace PelroRio.Services.ContractTypes {
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfBENRFQDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfBENRFQDC {
        
        private BENRFQDC[] bENRFQDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BENRFQDC", IsNullable=true)]
        public BENRFQDC[] BENRFQDC {
            get {
                return this.bENRFQDCField;
            }
            set {
                this.bENRFQDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfProductBasedPHXRFQDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfProductBasedPHXRFQDC {
        
        private ProductBasedPHXRFQDC[] productBasedPHXRFQDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProductBasedPHXRFQDC", IsNullable=true)]
        public ProductBasedPHXRFQDC[] ProductBasedPHXRFQDC {
            get {
                return this.productBasedPHXRFQDCField;
            }
            set {
                this.productBasedPHXRFQDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfPHXRFQDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfPHXRFQDC {
        
        private PHXRFQDC[] pHXRFQDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PHXRFQDC", IsNullable=true)]
        public PHXRFQDC[] PHXRFQDC {
            get {
                return this.pHXRFQDCField;
            }
            set {
                this.pHXRFQDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfDataValue", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfDataValue {
        
        private DataValue[] dataValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DataValue", IsNullable=true)]
        public DataValue[] DataValue {
            get {
                return this.dataValueField;
            }
            set {
                this.dataValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfRMListWithBookDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfRMListWithBookDC {
        
        private RMListWithBookDC[] rMListWithBookDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RMListWithBookDC", IsNullable=true)]
        public RMListWithBookDC[] RMListWithBookDC {
            get {
                return this.rMListWithBookDCField;
            }
            set {
                this.rMListWithBookDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfPHXSubmitOrderDetailsDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfPHXSubmitOrderDetailsDC {
        
        private PHXSubmitOrderDetailsDC[] pHXSubmitOrderDetailsDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PHXSubmitOrderDetailsDC", IsNullable=true)]
        public PHXSubmitOrderDetailsDC[] PHXSubmitOrderDetailsDC {
            get {
                return this.pHXSubmitOrderDetailsDCField;
            }
            set {
                this.pHXSubmitOrderDetailsDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfPHXDetailsDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfPHXDetailsDC {
        
        private PHXDetailsDC[] pHXDetailsDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PHXDetailsDC", IsNullable=true)]
        public PHXDetailsDC[] PHXDetailsDC {
            get {
                return this.pHXDetailsDCField;
            }
            set {
                this.pHXDetailsDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfPHXPoolRecordDataDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfPHXPoolRecordDataDC {
        
        private PHXPoolRecordDataDC[] pHXPoolRecordDataDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PHXPoolRecordDataDC", IsNullable=true)]
        public PHXPoolRecordDataDC[] PHXPoolRecordDataDC {
            get {
                return this.pHXPoolRecordDataDCField;
            }
            set {
                this.pHXPoolRecordDataDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfCDECustBookBranch", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfCDECustBookBranch {
        
        private CDECustBookBranch[] cDECustBookBranchField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CDECustBookBranch", IsNullable=true)]
        public CDECustBookBranch[] CDECustBookBranch {
            get {
                return this.cDECustBookBranchField;
            }
            set {
                this.cDECustBookBranchField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfQuoteOrderPlacedStatus", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfQuoteOrderPlacedStatus {
        
        private QuoteOrderPlacedStatus[] quoteOrderPlacedStatusField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("QuoteOrderPlacedStatus", IsNullable=true)]
        public QuoteOrderPlacedStatus[] QuoteOrderPlacedStatus {
            get {
                return this.quoteOrderPlacedStatusField;
            }
            set {
                this.quoteOrderPlacedStatusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfMinMaxLimit", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfMinMaxLimit {
        
        private MinMaxLimit[] minMaxLimitField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("MinMaxLimit", IsNullable=true)]
        public MinMaxLimit[] MinMaxLimit {
            get {
                return this.minMaxLimitField;
            }
            set {
                this.minMaxLimitField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfUDTSchemaDC_Phx", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfUDTSchemaDC_Phx {
        
        private UDTSchemaDC_Phx[] uDTSchemaDC_PhxField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UDTSchemaDC_Phx", IsNullable=true)]
        public UDTSchemaDC_Phx[] UDTSchemaDC_Phx {
            get {
                return this.uDTSchemaDC_PhxField;
            }
            set {
                this.uDTSchemaDC_PhxField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfPHXOrderHistoryDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfPHXOrderHistoryDC {
        
        private PHXOrderHistoryDC[] pHXOrderHistoryDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PHXOrderHistoryDC", IsNullable=true)]
        public PHXOrderHistoryDC[] PHXOrderHistoryDC {
            get {
                return this.pHXOrderHistoryDCField;
            }
            set {
                this.pHXOrderHistoryDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfSpecialSpreadAndExceptionTypeDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfSpecialSpreadAndExceptionTypeDC {
        
        private SpecialSpreadAndExceptionTypeDC[] specialSpreadAndExceptionTypeDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SpecialSpreadAndExceptionTypeDC", IsNullable=true)]
        public SpecialSpreadAndExceptionTypeDC[] SpecialSpreadAndExceptionTypeDC {
            get {
                return this.specialSpreadAndExceptionTypeDCField;
            }
            set {
                this.specialSpreadAndExceptionTypeDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfNotionalLimitCheckDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfNotionalLimitCheckDC {
        
        private NotionalLimitCheckDC[] notionalLimitCheckDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("NotionalLimitCheckDC", IsNullable=true)]
        public NotionalLimitCheckDC[] NotionalLimitCheckDC {
            get {
                return this.notionalLimitCheckDCField;
            }
            set {
                this.notionalLimitCheckDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfCheckSpreadExcetionTypeDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfCheckSpreadExcetionTypeDC {
        
        private CheckSpreadExcetionTypeDC[] checkSpreadExcetionTypeDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CheckSpreadExcetionTypeDC", IsNullable=true)]
        public CheckSpreadExcetionTypeDC[] CheckSpreadExcetionTypeDC {
            get {
                return this.checkSpreadExcetionTypeDCField;
            }
            set {
                this.checkSpreadExcetionTypeDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfPPDetails_DTO", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfPPDetails_DTO {
        
        private PPDetails_DTO[] pPDetails_DTOField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("PPDetails_DTO", IsNullable=true)]
        public PPDetails_DTO[] PPDetails_DTO {
            get {
                return this.pPDetails_DTOField;
            }
            set {
                this.pPDetails_DTOField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfIssuerRFQDetails_DTO", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfIssuerRFQDetails_DTO {
        
        private IssuerRFQDetails_DTO[] issuerRFQDetails_DTOField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("IssuerRFQDetails_DTO", IsNullable=true)]
        public IssuerRFQDetails_DTO[] IssuerRFQDetails_DTO {
            get {
                return this.issuerRFQDetails_DTOField;
            }
            set {
                this.issuerRFQDetails_DTOField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfGetUserEmailIDsDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfGetUserEmailIDsDC {
        
        private GetUserEmailIDsDC[] getUserEmailIDsDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GetUserEmailIDsDC", IsNullable=true)]
        public GetUserEmailIDsDC[] GetUserEmailIDsDC {
            get {
                return this.getUserEmailIDsDCField;
            }
            set {
                this.getUserEmailIDsDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfUDTSchemaDC_Snowball", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfUDTSchemaDC_Snowball {
        
        private UDTSchemaDC_Snowball[] uDTSchemaDC_SnowballField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UDTSchemaDC_Snowball", IsNullable=true)]
        public UDTSchemaDC_Snowball[] UDTSchemaDC_Snowball {
            get {
                return this.uDTSchemaDC_SnowballField;
            }
            set {
                this.uDTSchemaDC_SnowballField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfSNOWBALLRFQDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfSNOWBALLRFQDC {
        
        private SNOWBALLRFQDC[] sNOWBALLRFQDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SNOWBALLRFQDC", IsNullable=true)]
        public SNOWBALLRFQDC[] SNOWBALLRFQDC {
            get {
                return this.sNOWBALLRFQDCField;
            }
            set {
                this.sNOWBALLRFQDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfDC_FundingFloatingDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfDC_FundingFloatingDetails {
        
        private DC_FundingFloatingDetails[] dC_FundingFloatingDetailsField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DC_FundingFloatingDetails", IsNullable=true)]
        public DC_FundingFloatingDetails[] DC_FundingFloatingDetails {
            get {
                return this.dC_FundingFloatingDetailsField;
            }
            set {
                this.dC_FundingFloatingDetailsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfSnowballOrderHistoryDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfSnowballOrderHistoryDC {
        
        private SnowballOrderHistoryDC[] snowballOrderHistoryDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("SnowballOrderHistoryDC", IsNullable=true)]
        public SnowballOrderHistoryDC[] SnowballOrderHistoryDC {
            get {
                return this.snowballOrderHistoryDCField;
            }
            set {
                this.snowballOrderHistoryDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfProductBasedSnowBallRFQDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfProductBasedSnowBallRFQDC {
        
        private ProductBasedSnowBallRFQDC[] productBasedSnowBallRFQDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProductBasedSnowBallRFQDC", IsNullable=true)]
        public ProductBasedSnowBallRFQDC[] ProductBasedSnowBallRFQDC {
            get {
                return this.productBasedSnowBallRFQDCField;
            }
            set {
                this.productBasedSnowBallRFQDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfUIValidationDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfUIValidationDC {
        
        private UIValidationDC[] uIValidationDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UIValidationDC", IsNullable=true)]
        public UIValidationDC[] UIValidationDC {
            get {
                return this.uIValidationDCField;
            }
            set {
                this.uIValidationDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfWorkflowOrderDetailsDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfWorkflowOrderDetailsDC {
        
        private WorkflowOrderDetailsDC[] workflowOrderDetailsDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("WorkflowOrderDetailsDC", IsNullable=true)]
        public WorkflowOrderDetailsDC[] WorkflowOrderDetailsDC {
            get {
                return this.workflowOrderDetailsDCField;
            }
            set {
                this.workflowOrderDetailsDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfProductBasedDRA_WOAutocallDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfProductBasedDRA_WOAutocallDC {
        
        private ProductBasedDRA_WOAutocallDC[] productBasedDRA_WOAutocallDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProductBasedDRA_WOAutocallDC", IsNullable=true)]
        public ProductBasedDRA_WOAutocallDC[] ProductBasedDRA_WOAutocallDC {
            get {
                return this.productBasedDRA_WOAutocallDCField;
            }
            set {
                this.productBasedDRA_WOAutocallDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfDRASwapWOAutocallRFQDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfDRASwapWOAutocallRFQDC {
        
        private DRASwapWOAutocallRFQDC[] dRASwapWOAutocallRFQDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DRASwapWOAutocallRFQDC", IsNullable=true)]
        public DRASwapWOAutocallRFQDC[] DRASwapWOAutocallRFQDC {
            get {
                return this.dRASwapWOAutocallRFQDCField;
            }
            set {
                this.dRASwapWOAutocallRFQDCField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("ArrayOfDRASwap_WOAutocallDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfDRASwap_WOAutocallDC {
        
        private DRASwap_WOAutocallDC[] dRASwap_WOAutocallDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DRASwap_WOAutocallDC", IsNullable=true)]
        public DRASwap_WOAutocallDC[] DRASwap_WOAutocallDC {
            get {
                return this.dRASwap_WOAutocallDCField;
            }
            set {
                this.dRASwap_WOAutocallDCField = value;
            }
        }
    }
}

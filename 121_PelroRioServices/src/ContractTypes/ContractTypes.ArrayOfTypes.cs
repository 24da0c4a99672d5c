using PelroRio.Services.ELNRFQ;
namespace PelroRio.Services.ContractTypes {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfSwapProductBasedOrderHistoryDC {
        
        private SwapProductBasedOrderHistoryDC[] swapProductBasedOrderHistoryDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("SwapProductBasedOrderHistoryDC", IsNullable=true)]
        public SwapProductBasedOrderHistoryDC[] SwapProductBasedOrderHistoryDC {
            get {
                return this.swapProductBasedOrderHistoryDCField;
            }
            set {
                this.swapProductBasedOrderHistoryDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfUDTSchemaDC_DRASwap_WOAutocall {
        
        private UDTSchemaDC_DRASwap_WOAutocall[] uDTSchemaDC_DRASwap_WOAutocallField;
        
        [System.Xml.Serialization.XmlElementAttribute("UDTSchemaDC_DRASwap_WOAutocall", IsNullable=true)]
        public UDTSchemaDC_DRASwap_WOAutocall[] UDTSchemaDC_DRASwap_WOAutocall {
            get {
                return this.uDTSchemaDC_DRASwap_WOAutocallField;
            }
            set {
                this.uDTSchemaDC_DRASwap_WOAutocallField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfAccDecRFQDC {
        
        private AccDecRFQDC[] accDecRFQDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("AccDecRFQDC", IsNullable=true)]
        public AccDecRFQDC[] AccDecRFQDC {
            get {
                return this.accDecRFQDCField;
            }
            set {
                this.accDecRFQDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfBulkRFQReturn {
        
        private BulkRFQReturn[] bulkRFQReturnField;
        
        [System.Xml.Serialization.XmlElementAttribute("BulkRFQReturn", IsNullable=true)]
        public BulkRFQReturn[] BulkRFQReturn {
            get {
                return this.bulkRFQReturnField;
            }
            set {
                this.bulkRFQReturnField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfELNRFQDC {
        
        private ELNRFQDC[] eLNRFQDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("ELNRFQDC", IsNullable=true)]
        public ELNRFQDC[] ELNRFQDC {
            get {
                return this.eLNRFQDCField;
            }
            set {
                this.eLNRFQDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfDRAFCNRFQDC {
        
        private DRAFCNRFQDC[] dRAFCNRFQDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("DRAFCNRFQDC", IsNullable=true)]
        public DRAFCNRFQDC[] DRAFCNRFQDC {
            get {
                return this.dRAFCNRFQDCField;
            }
            set {
                this.dRAFCNRFQDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfUDT_EQORFQ_DC {
        
        private UDT_EQORFQ_DC[] uDT_EQORFQ_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("UDT_EQORFQ_DC", IsNullable=true)]
        public UDT_EQORFQ_DC[] UDT_EQORFQ_DC {
            get {
                return this.uDT_EQORFQ_DCField;
            }
            set {
                this.uDT_EQORFQ_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfTBLELNQuoteEmailData {
        
        private TBLELNQuoteEmailData[] tBLELNQuoteEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLELNQuoteEmailData", IsNullable=true)]
        public TBLELNQuoteEmailData[] TBLELNQuoteEmailData {
            get {
                return this.tBLELNQuoteEmailDataField;
            }
            set {
                this.tBLELNQuoteEmailDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfTBLBENOrderEmailData {
        
        private TBLBENOrderEmailData[] tBLBENOrderEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLBENOrderEmailData", IsNullable=true)]
        public TBLBENOrderEmailData[] TBLBENOrderEmailData {
            get {
                return this.tBLBENOrderEmailDataField;
            }
            set {
                this.tBLBENOrderEmailDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfTBLAccDecOrderEmailData {
        
        private TBLAccDecOrderEmailData[] tBLAccDecOrderEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLAccDecOrderEmailData", IsNullable=true)]
        public TBLAccDecOrderEmailData[] TBLAccDecOrderEmailData {
            get {
                return this.tBLAccDecOrderEmailDataField;
            }
            set {
                this.tBLAccDecOrderEmailDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfTBLDRAFCNOrderEmailData {
        
        private TBLDRAFCNOrderEmailData[] tBLDRAFCNOrderEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLDRAFCNOrderEmailData", IsNullable=true)]
        public TBLDRAFCNOrderEmailData[] TBLDRAFCNOrderEmailData {
            get {
                return this.tBLDRAFCNOrderEmailDataField;
            }
            set {
                this.tBLDRAFCNOrderEmailDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfTBLPHXOrderEmailData {
        
        private TBLPHXOrderEmailData[] tBLPHXOrderEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLPHXOrderEmailData", IsNullable=true)]
        public TBLPHXOrderEmailData[] TBLPHXOrderEmailData {
            get {
                return this.tBLPHXOrderEmailDataField;
            }
            set {
                this.tBLPHXOrderEmailDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfTBLEQOOrderEmailData {
        
        private TBLEQOOrderEmailData[] tBLEQOOrderEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLEQOOrderEmailData", IsNullable=true)]
        public TBLEQOOrderEmailData[] TBLEQOOrderEmailData {
            get {
                return this.tBLEQOOrderEmailDataField;
            }
            set {
                this.tBLEQOOrderEmailDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfTBLELNMultiQuoteEmailData {
        
        private TBLELNMultiQuoteEmailData[] tBLELNMultiQuoteEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLELNMultiQuoteEmailData", IsNullable=true)]
        public TBLELNMultiQuoteEmailData[] TBLELNMultiQuoteEmailData {
            get {
                return this.tBLELNMultiQuoteEmailDataField;
            }
            set {
                this.tBLELNMultiQuoteEmailDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfCheckKIDRequestStatus_DC {
        
        private CheckKIDRequestStatus_DC[] checkKIDRequestStatus_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("CheckKIDRequestStatus_DC", IsNullable=true)]
        public CheckKIDRequestStatus_DC[] CheckKIDRequestStatus_DC {
            get {
                return this.checkKIDRequestStatus_DCField;
            }
            set {
                this.checkKIDRequestStatus_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfKIDDocumnetDetails_DC {
        
        private KIDDocumnetDetails_DC[] kIDDocumnetDetails_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("KIDDocumnetDetails_DC", IsNullable=true)]
        public KIDDocumnetDetails_DC[] KIDDocumnetDetails_DC {
            get {
                return this.kIDDocumnetDetails_DCField;
            }
            set {
                this.kIDDocumnetDetails_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfRFQDC {
        
        private RFQDC[] rFQDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("RFQDC", IsNullable=true)]
        public RFQDC[] RFQDC {
            get {
                return this.rFQDCField;
            }
            set {
                this.rFQDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfProductBasedAccumDecumRFQDC {
        
        private ProductBasedAccumDecumRFQDC[] productBasedAccumDecumRFQDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("ProductBasedAccumDecumRFQDC", IsNullable=true)]
        public ProductBasedAccumDecumRFQDC[] ProductBasedAccumDecumRFQDC {
            get {
                return this.productBasedAccumDecumRFQDCField;
            }
            set {
                this.productBasedAccumDecumRFQDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfEQOGridDC {
        
        private EQOGridDC[] eQOGridDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("EQOGridDC", IsNullable=true)]
        public EQOGridDC[] EQOGridDC {
            get {
                return this.eQOGridDCField;
            }
            set {
                this.eQOGridDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfAvailableOrderType {
        
        private AvailableOrderType[] availableOrderTypeField;
        
        [System.Xml.Serialization.XmlElementAttribute("AvailableOrderType", IsNullable=true)]
        public AvailableOrderType[] AvailableOrderType {
            get {
                return this.availableOrderTypeField;
            }
            set {
                this.availableOrderTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfPerDayTRadingLimitDC {
        
        private PerDayTRadingLimitDC[] perDayTRadingLimitDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("PerDayTRadingLimitDC", IsNullable=true)]
        public PerDayTRadingLimitDC[] PerDayTRadingLimitDC {
            get {
                return this.perDayTRadingLimitDCField;
            }
            set {
                this.perDayTRadingLimitDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfLoginName {
        
        private LoginName[] loginNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("LoginName", IsNullable=true)]
        public LoginName[] LoginName {
            get {
                return this.loginNameField;
            }
            set {
                this.loginNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfELNPriceDetails {
        
        private ELNPriceDetails[] eLNPriceDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute("ELNPriceDetails", IsNullable=true)]
        public ELNPriceDetails[] ELNPriceDetails {
            get {
                return this.eLNPriceDetailsField;
            }
            set {
                this.eLNPriceDetailsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfMinInvestmentAndDemonDC {
        
        private MinInvestmentAndDemonDC[] minInvestmentAndDemonDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("MinInvestmentAndDemonDC", IsNullable=true)]
        public MinInvestmentAndDemonDC[] MinInvestmentAndDemonDC {
            get {
                return this.minInvestmentAndDemonDCField;
            }
            set {
                this.minInvestmentAndDemonDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfAccDecEmailDetailsDC {
        
        private AccDecEmailDetailsDC[] accDecEmailDetailsDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("AccDecEmailDetailsDC", IsNullable=true)]
        public AccDecEmailDetailsDC[] AccDecEmailDetailsDC {
            get {
                return this.accDecEmailDetailsDCField;
            }
            set {
                this.accDecEmailDetailsDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfTRDSDocGenEmailDetailsDC {
        
        private TRDSDocGenEmailDetailsDC[] tRDSDocGenEmailDetailsDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("TRDSDocGenEmailDetailsDC", IsNullable=true)]
        public TRDSDocGenEmailDetailsDC[] TRDSDocGenEmailDetailsDC {
            get {
                return this.tRDSDocGenEmailDetailsDCField;
            }
            set {
                this.tRDSDocGenEmailDetailsDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfDocgenEmailDetailsDC {
        
        private DocgenEmailDetailsDC[] docgenEmailDetailsDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("DocgenEmailDetailsDC", IsNullable=true)]
        public DocgenEmailDetailsDC[] DocgenEmailDetailsDC {
            get {
                return this.docgenEmailDetailsDCField;
            }
            set {
                this.docgenEmailDetailsDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfDRAFCNPoolRecordDataDC {
        
        private DRAFCNPoolRecordDataDC[] dRAFCNPoolRecordDataDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("DRAFCNPoolRecordDataDC", IsNullable=true)]
        public DRAFCNPoolRecordDataDC[] DRAFCNPoolRecordDataDC {
            get {
                return this.dRAFCNPoolRecordDataDCField;
            }
            set {
                this.dRAFCNPoolRecordDataDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfDRAFCNDetailsDC {
        
        private DRAFCNDetailsDC[] dRAFCNDetailsDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("DRAFCNDetailsDC", IsNullable=true)]
        public DRAFCNDetailsDC[] DRAFCNDetailsDC {
            get {
                return this.dRAFCNDetailsDCField;
            }
            set {
                this.dRAFCNDetailsDCField = value;
            }
        }
    }
}

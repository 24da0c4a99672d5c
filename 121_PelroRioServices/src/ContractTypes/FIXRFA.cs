using Telerik.Web.UI;
namespace PelroRio.Services.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfCheckForAllPriceDC {
        
        private CheckForAllPriceDC[] checkForAllPriceDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CheckForAllPriceDC", IsNullable=true)]
        public CheckForAllPriceDC[] CheckForAllPriceDC {
            get {
                return this.checkForAllPriceDCField;
            }
            set {
                this.checkForAllPriceDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfProdBasedQuantoCcyDC {
        
        private ProdBasedQuantoCcyDC[] prodBasedQuantoCcyDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ProdBasedQuantoCcyDC", IsNullable=true)]
        public ProdBasedQuantoCcyDC[] ProdBasedQuantoCcyDC {
            get {
                return this.prodBasedQuantoCcyDCField;
            }
            set {
                this.prodBasedQuantoCcyDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfOrderHistoryDC {
        
        private OrderHistoryDC[] orderHistoryDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OrderHistoryDC", IsNullable=true)]
        public OrderHistoryDC[] OrderHistoryDC {
            get {
                return this.orderHistoryDCField;
            }
            set {
                this.orderHistoryDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfOrderDetailsDC {
        
        private OrderDetailsDC[] orderDetailsDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("OrderDetailsDC", IsNullable=true)]
        public OrderDetailsDC[] OrderDetailsDC {
            get {
                return this.orderDetailsDCField;
            }
            set {
                this.orderDetailsDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfEQCPriceLimitDC {
        
        private EQCPriceLimitDC[] eQCPriceLimitDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("EQCPriceLimitDC", IsNullable=true)]
        public EQCPriceLimitDC[] EQCPriceLimitDC {
            get {
                return this.eQCPriceLimitDCField;
            }
            set {
                this.eQCPriceLimitDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfELNPoolRecordDataDC {
        
        private ELNPoolRecordDataDC[] eLNPoolRecordDataDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ELNPoolRecordDataDC", IsNullable=true)]
        public ELNPoolRecordDataDC[] ELNPoolRecordDataDC {
            get {
                return this.eLNPoolRecordDataDCField;
            }
            set {
                this.eLNPoolRecordDataDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfUDTSchemaDC {
        
        private UDTSchemaDC[] uDTSchemaDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("UDTSchemaDC", IsNullable=true)]
        public UDTSchemaDC[] UDTSchemaDC {
            get {
                return this.uDTSchemaDCField;
            }
            set {
                this.uDTSchemaDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfBaseCcyDC {
        
        private BaseCcyDC[] baseCcyDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BaseCcyDC", IsNullable=true)]
        public BaseCcyDC[] BaseCcyDC {
            get {
                return this.baseCcyDCField;
            }
            set {
                this.baseCcyDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfRFQDetailsChartDC {
        
        private RFQDetailsChartDC[] rFQDetailsChartDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RFQDetailsChartDC", IsNullable=true)]
        public RFQDetailsChartDC[] RFQDetailsChartDC {
            get {
                return this.rFQDetailsChartDCField;
            }
            set {
                this.rFQDetailsChartDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfShareExchangeDC {
        
        private ShareExchangeDC[] shareExchangeDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ShareExchangeDC", IsNullable=true)]
        public ShareExchangeDC[] ShareExchangeDC {
            get {
                return this.shareExchangeDCField;
            }
            set {
                this.shareExchangeDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfUSDBasedDatesDC {
        
        private USDBasedDatesDC[] uSDBasedDatesDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("USDBasedDatesDC", IsNullable=true)]
        public USDBasedDatesDC[] USDBasedDatesDC {
            get {
                return this.uSDBasedDatesDCField;
            }
            set {
                this.uSDBasedDatesDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfBASEcurrencyforEQODC {
        
        private BASEcurrencyforEQODC[] bASEcurrencyforEQODCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BASEcurrencyforEQODC", IsNullable=true)]
        public BASEcurrencyforEQODC[] BASEcurrencyforEQODC {
            get {
                return this.bASEcurrencyforEQODCField;
            }
            set {
                this.bASEcurrencyforEQODCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfAdvisoryreasonDC {
        
        private AdvisoryreasonDC[] advisoryreasonDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("AdvisoryreasonDC", IsNullable=true)]
        public AdvisoryreasonDC[] AdvisoryreasonDC {
            get {
                return this.advisoryreasonDCField;
            }
            set {
                this.advisoryreasonDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfBookingCenterDC {
        
        private BookingCenterDC[] bookingCenterDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BookingCenterDC", IsNullable=true)]
        public BookingCenterDC[] BookingCenterDC {
            get {
                return this.bookingCenterDCField;
            }
            set {
                this.bookingCenterDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ArrayOfQuoteEmailDetailsDC {
        
        private QuoteEmailDetailsDC[] quoteEmailDetailsDCField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("QuoteEmailDetailsDC", IsNullable=true)]
        public QuoteEmailDetailsDC[] QuoteEmailDetailsDC {
            get {
                return this.quoteEmailDetailsDCField;
            }
            set {
                this.quoteEmailDetailsDCField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Telerik.Web.UI")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/Telerik.Web.UI", IsNullable=true)]
    public partial class ArrayOfRadComboBoxItemData {
        
        private RadComboBoxItemData[] radComboBoxItemDataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("RadComboBoxItemData", IsNullable=true)]
        public RadComboBoxItemData[] RadComboBoxItemData {
            get {
                return this.radComboBoxItemDataField;
            }
            set {
                this.radComboBoxItemDataField = value;
            }
        }
    }
}

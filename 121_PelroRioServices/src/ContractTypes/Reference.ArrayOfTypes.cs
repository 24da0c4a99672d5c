using PelroRio.Services.ELNRFQ;
namespace PelroRio.Services.ContractTypes {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfTBLPHXQuoteEmailData {
        
        private TBLPHXQuoteEmailData[] tBLPHXQuoteEmailDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TBLPHXQuoteEmailData", IsNullable=true)]
        public TBLPHXQuoteEmailData[] TBLPHXQuoteEmailData {
            get {
                return this.tBLPHXQuoteEmailDataField;
            }
            set {
                this.tBLPHXQuoteEmailDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfMoodysRatingForMailDC {
        
        private MoodysRatingForMailDC[] moodysRatingForMailDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("MoodysRatingForMailDC", IsNullable=true)]
        public MoodysRatingForMailDC[] MoodysRatingForMailDC {
            get {
                return this.moodysRatingForMailDCField;
            }
            set {
                this.moodysRatingForMailDCField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfCheckMaxMatutityDateExpiryDateChangeDC {
        
        private CheckMaxMatutityDateExpiryDateChangeDC[] checkMaxMatutityDateExpiryDateChangeDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("CheckMaxMatutityDateExpiryDateChangeDC", IsNullable=true)]
        public CheckMaxMatutityDateExpiryDateChangeDC[] CheckMaxMatutityDateExpiryDateChangeDC {
            get {
                return this.checkMaxMatutityDateExpiryDateChangeDCField;
            }
            set {
                this.checkMaxMatutityDateExpiryDateChangeDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfEQOShareDC {
        
        private EQOShareDC[] eQOShareDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("EQOShareDC", IsNullable=true)]
        public EQOShareDC[] EQOShareDC {
            get {
                return this.eQOShareDCField;
            }
            set {
                this.eQOShareDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfShareRelatedDetails_Exchange_json_new_DC {
        
        private ShareRelatedDetails_Exchange_json_new_DC[] shareRelatedDetails_Exchange_json_new_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("ShareRelatedDetails_Exchange_json_new_DC", IsNullable=true)]
        public ShareRelatedDetails_Exchange_json_new_DC[] ShareRelatedDetails_Exchange_json_new_DC {
            get {
                return this.shareRelatedDetails_Exchange_json_new_DCField;
            }
            set {
                this.shareRelatedDetails_Exchange_json_new_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfNotional_By_Ccy_DC {
        
        private Notional_By_Ccy_DC[] notional_By_Ccy_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("Notional_By_Ccy_DC", IsNullable=true)]
        public Notional_By_Ccy_DC[] Notional_By_Ccy_DC {
            get {
                return this.notional_By_Ccy_DCField;
            }
            set {
                this.notional_By_Ccy_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfFav_exchange_name_json_DC {
        
        private Fav_exchange_name_json_DC[] fav_exchange_name_json_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("Fav_exchange_name_json_DC", IsNullable=true)]
        public Fav_exchange_name_json_DC[] Fav_exchange_name_json_DC {
            get {
                return this.fav_exchange_name_json_DCField;
            }
            set {
                this.fav_exchange_name_json_DCField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfShareRelatedDetails_json_DC {
        
        private ShareRelatedDetails_json_DC[] shareRelatedDetails_json_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("ShareRelatedDetails_json_DC", IsNullable=true)]
        public ShareRelatedDetails_json_DC[] ShareRelatedDetails_json_DC {
            get {
                return this.shareRelatedDetails_json_DCField;
            }
            set {
                this.shareRelatedDetails_json_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfExchangeDC {
        
        private ExchangeDC[] exchangeDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("ExchangeDC", IsNullable=true)]
        public ExchangeDC[] ExchangeDC {
            get {
                return this.exchangeDCField;
            }
            set {
                this.exchangeDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfPriceresponseforPremium_DC {
        
        private PriceresponseforPremium_DC[] priceresponseforPremium_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("PriceresponseforPremium_DC", IsNullable=true)]
        public PriceresponseforPremium_DC[] PriceresponseforPremium_DC {
            get {
                return this.priceresponseforPremium_DCField;
            }
            set {
                this.priceresponseforPremium_DCField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfEQO_Exchange_DC {
        
        private EQO_Exchange_DC[] eQO_Exchange_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("EQO_Exchange_DC", IsNullable=true)]
        public EQO_Exchange_DC[] EQO_Exchange_DC {
            get {
                return this.eQO_Exchange_DCField;
            }
            set {
                this.eQO_Exchange_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfRalvotia_NoteCcy_DC {
        
        private Ralvotia_NoteCcy_DC[] ralvotia_NoteCcy_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("Ralvotia_NoteCcy_DC", IsNullable=true)]
        public Ralvotia_NoteCcy_DC[] Ralvotia_NoteCcy_DC {
            get {
                return this.ralvotia_NoteCcy_DCField;
            }
            set {
                this.ralvotia_NoteCcy_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfRalvotia_Order_History_DC {
        
        private Ralvotia_Order_History_DC[] ralvotia_Order_History_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("Ralvotia_Order_History_DC", IsNullable=true)]
        public Ralvotia_Order_History_DC[] Ralvotia_Order_History_DC {
            get {
                return this.ralvotia_Order_History_DCField;
            }
            set {
                this.ralvotia_Order_History_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfNoteCcy_DC {
        
        private NoteCcy_DC[] noteCcy_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("NoteCcy_DC", IsNullable=true)]
        public NoteCcy_DC[] NoteCcy_DC {
            get {
                return this.noteCcy_DCField;
            }
            set {
                this.noteCcy_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfTop_Five_Products_DC {
        
        private Top_Five_Products_DC[] top_Five_Products_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("Top_Five_Products_DC", IsNullable=true)]
        public Top_Five_Products_DC[] Top_Five_Products_DC {
            get {
                return this.top_Five_Products_DCField;
            }
            set {
                this.top_Five_Products_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfTop_Five_Shares_by_PriceProvider_DC {
        
        private Top_Five_Shares_by_PriceProvider_DC[] top_Five_Shares_by_PriceProvider_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("Top_Five_Shares_by_PriceProvider_DC", IsNullable=true)]
        public Top_Five_Shares_by_PriceProvider_DC[] Top_Five_Shares_by_PriceProvider_DC {
            get {
                return this.top_Five_Shares_by_PriceProvider_DCField;
            }
            set {
                this.top_Five_Shares_by_PriceProvider_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfTop_Five_Shares_DC {
        
        private Top_Five_Shares_DC[] top_Five_Shares_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("Top_Five_Shares_DC", IsNullable=true)]
        public Top_Five_Shares_DC[] Top_Five_Shares_DC {
            get {
                return this.top_Five_Shares_DCField;
            }
            set {
                this.top_Five_Shares_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfCIFPAN_DC {
        
        private CIFPAN_DC[] cIFPAN_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("CIFPAN_DC", IsNullable=true)]
        public CIFPAN_DC[] CIFPAN_DC {
            get {
                return this.cIFPAN_DCField;
            }
            set {
                this.cIFPAN_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfMailImageDetailsDC {
        
        private MailImageDetailsDC[] mailImageDetailsDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("MailImageDetailsDC", IsNullable=true)]
        public MailImageDetailsDC[] MailImageDetailsDC {
            get {
                return this.mailImageDetailsDCField;
            }
            set {
                this.mailImageDetailsDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfRFQDetails_DC {
        
        private RFQDetails_DC[] rFQDetails_DCField;
        
        [System.Xml.Serialization.XmlElementAttribute("RFQDetails_DC", IsNullable=true)]
        public RFQDetails_DC[] RFQDetails_DC {
            get {
                return this.rFQDetails_DCField;
            }
            set {
                this.rFQDetails_DCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfLinkProviderStatusDC {
        
        private LinkProviderStatusDC[] linkProviderStatusDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("LinkProviderStatusDC", IsNullable=true)]
        public LinkProviderStatusDC[] LinkProviderStatusDC {
            get {
                return this.linkProviderStatusDCField;
            }
            set {
                this.linkProviderStatusDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfELIPortfolioDC {
        
        private ELIPortfolioDC[] eLIPortfolioDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("ELIPortfolioDC", IsNullable=true)]
        public ELIPortfolioDC[] ELIPortfolioDC {
            get {
                return this.eLIPortfolioDCField;
            }
            set {
                this.eLIPortfolioDCField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfELISSIPortfolioDC {
        
        private ELISSIPortfolioDC[] eLISSIPortfolioDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("ELISSIPortfolioDC", IsNullable=true)]
        public ELISSIPortfolioDC[] ELISSIPortfolioDC {
            get {
                return this.eLISSIPortfolioDCField;
            }
            set {
                this.eLISSIPortfolioDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfSubmitOrderDetailsDC {
        
        private SubmitOrderDetailsDC[] submitOrderDetailsDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("SubmitOrderDetailsDC", IsNullable=true)]
        public SubmitOrderDetailsDC[] SubmitOrderDetailsDC {
            get {
                return this.submitOrderDetailsDCField;
            }
            set {
                this.submitOrderDetailsDCField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfDRAFCNSubmitOrderDetailsDC {
        
        private DRAFCNSubmitOrderDetailsDC[] dRAFCNSubmitOrderDetailsDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("DRAFCNSubmitOrderDetailsDC", IsNullable=true)]
        public DRAFCNSubmitOrderDetailsDC[] DRAFCNSubmitOrderDetailsDC {
            get {
                return this.dRAFCNSubmitOrderDetailsDCField;
            }
            set {
                this.dRAFCNSubmitOrderDetailsDCField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfAccDacSubmitOrderDetailsDC {
        
        private AccDacSubmitOrderDetailsDC[] accDacSubmitOrderDetailsDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("AccDacSubmitOrderDetailsDC", IsNullable=true)]
        public AccDacSubmitOrderDetailsDC[] AccDacSubmitOrderDetailsDC {
            get {
                return this.accDacSubmitOrderDetailsDCField;
            }
            set {
                this.accDacSubmitOrderDetailsDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfEQOSubmitOrderDetailsDC {
        
        private EQOSubmitOrderDetailsDC[] eQOSubmitOrderDetailsDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("EQOSubmitOrderDetailsDC", IsNullable=true)]
        public EQOSubmitOrderDetailsDC[] EQOSubmitOrderDetailsDC {
            get {
                return this.eQOSubmitOrderDetailsDCField;
            }
            set {
                this.eQOSubmitOrderDetailsDCField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ArrayOfProductBasedDRAFCNRFQDC {
        
        private ProductBasedDRAFCNRFQDC[] productBasedDRAFCNRFQDCField;
        
        [System.Xml.Serialization.XmlElementAttribute("ProductBasedDRAFCNRFQDC", IsNullable=true)]
        public ProductBasedDRAFCNRFQDC[] ProductBasedDRAFCNRFQDC {
            get {
                return this.productBasedDRAFCNRFQDCField;
            }
            set {
                this.productBasedDRAFCNRFQDCField = value;
            }
        }
    }
}

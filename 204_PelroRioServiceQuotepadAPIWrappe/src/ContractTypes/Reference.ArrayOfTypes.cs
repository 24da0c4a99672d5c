namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using PelroRio.DataContracts.UCPCTL;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfDropdowns {
        
        private Dropdowns[] dropdownsField;
        
        [System.Xml.Serialization.XmlElementAttribute("Dropdowns", IsNullable=true)]
        public Dropdowns[] Dropdowns {
            get {
                return this.dropdownsField;
            }
            set {
                this.dropdownsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfMod_Schem_Template_StaticData {
        
        private Mod_Schem_Template_StaticData[] mod_Schem_Template_StaticDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("Mod_Schem_Template_StaticData", IsNullable=true)]
        public Mod_Schem_Template_StaticData[] Mod_Schem_Template_StaticData {
            get {
                return this.mod_Schem_Template_StaticDataField;
            }
            set {
                this.mod_Schem_Template_StaticDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfProductDetailsResponse {
        
        private ProductDetailsResponse[] productDetailsResponseField;
        
        [System.Xml.Serialization.XmlElementAttribute("ProductDetailsResponse", IsNullable=true)]
        public ProductDetailsResponse[] ProductDetailsResponse {
            get {
                return this.productDetailsResponseField;
            }
            set {
                this.productDetailsResponseField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfFunctionExecutionResults {
        
        private FunctionExecutionResults[] functionExecutionResultsField;
        
        [System.Xml.Serialization.XmlElementAttribute("FunctionExecutionResults", IsNullable=true)]
        public FunctionExecutionResults[] FunctionExecutionResults {
            get {
                return this.functionExecutionResultsField;
            }
            set {
                this.functionExecutionResultsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfZoneDetails {
        
        private ZoneDetails[] zoneDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute("ZoneDetails", IsNullable=true)]
        public ZoneDetails[] ZoneDetails {
            get {
                return this.zoneDetailsField;
            }
            set {
                this.zoneDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfWFLDynamicButtons {
        
        private WFLDynamicButtons[] wFLDynamicButtonsField;
        
        [System.Xml.Serialization.XmlElementAttribute("WFLDynamicButtons", IsNullable=true)]
        public WFLDynamicButtons[] WFLDynamicButtons {
            get {
                return this.wFLDynamicButtonsField;
            }
            set {
                this.wFLDynamicButtonsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfEntityData {
        
        private EntityData[] entityDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("EntityData", IsNullable=true)]
        public EntityData[] EntityData {
            get {
                return this.entityDataField;
            }
            set {
                this.entityDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfProductClassData {
        
        private ProductClassData[] productClassDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("ProductClassData", IsNullable=true)]
        public ProductClassData[] ProductClassData {
            get {
                return this.productClassDataField;
            }
            set {
                this.productClassDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfSchemeData {
        
        private SchemeData[] schemeDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("SchemeData", IsNullable=true)]
        public SchemeData[] SchemeData {
            get {
                return this.schemeDataField;
            }
            set {
                this.schemeDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfTemplateData {
        
        private TemplateData[] templateDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("TemplateData", IsNullable=true)]
        public TemplateData[] TemplateData {
            get {
                return this.templateDataField;
            }
            set {
                this.templateDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfMappedTabsDetails {
        
        private MappedTabsDetails[] mappedTabsDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute("MappedTabsDetails", IsNullable=true)]
        public MappedTabsDetails[] MappedTabsDetails {
            get {
                return this.mappedTabsDetailsField;
            }
            set {
                this.mappedTabsDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfEditRights {
        
        private EditRights[] editRightsField;
        
        [System.Xml.Serialization.XmlElementAttribute("EditRights", IsNullable=true)]
        public EditRights[] EditRights {
            get {
                return this.editRightsField;
            }
            set {
                this.editRightsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfInterSectionMapping {
        
        private InterSectionMapping[] interSectionMappingField;
        
        [System.Xml.Serialization.XmlElementAttribute("InterSectionMapping", IsNullable=true)]
        public InterSectionMapping[] InterSectionMapping {
            get {
                return this.interSectionMappingField;
            }
            set {
                this.interSectionMappingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfUDFData {
        
        private UDFData[] uDFDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("UDFData", IsNullable=true)]
        public UDFData[] UDFData {
            get {
                return this.uDFDataField;
            }
            set {
                this.uDFDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfUDFDataForUNWIND {
        
        private UDFDataForUNWIND[] uDFDataForUNWINDField;
        
        [System.Xml.Serialization.XmlElementAttribute("UDFDataForUNWIND", IsNullable=true)]
        public UDFDataForUNWIND[] UDFDataForUNWIND {
            get {
                return this.uDFDataForUNWINDField;
            }
            set {
                this.uDFDataForUNWINDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfRevisedRuleMasterDetails {
        
        private RevisedRuleMasterDetails[] revisedRuleMasterDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute("RevisedRuleMasterDetails", IsNullable=true)]
        public RevisedRuleMasterDetails[] RevisedRuleMasterDetails {
            get {
                return this.revisedRuleMasterDetailsField;
            }
            set {
                this.revisedRuleMasterDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfStaticData {
        
        private StaticData[] staticDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("StaticData", IsNullable=true)]
        public StaticData[] StaticData {
            get {
                return this.staticDataField;
            }
            set {
                this.staticDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfRMDetails {
        
        private RMDetails[] rMDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute("RMDetails", IsNullable=true)]
        public RMDetails[] RMDetails {
            get {
                return this.rMDetailsField;
            }
            set {
                this.rMDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfBookData {
        
        private BookData[] bookDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("BookData", IsNullable=true)]
        public BookData[] BookData {
            get {
                return this.bookDataField;
            }
            set {
                this.bookDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfSubTemplateData {
        
        private SubTemplateData[] subTemplateDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("SubTemplateData", IsNullable=true)]
        public SubTemplateData[] SubTemplateData {
            get {
                return this.subTemplateDataField;
            }
            set {
                this.subTemplateDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfDealDetails {
        
        private DealDetails[] dealDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute("DealDetails", IsNullable=true)]
        public DealDetails[] DealDetails {
            get {
                return this.dealDetailsField;
            }
            set {
                this.dealDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfConfigDataMember {
        
        private ConfigDataMember[] configDataMemberField;
        
        [System.Xml.Serialization.XmlElementAttribute("ConfigDataMember", IsNullable=true)]
        public ConfigDataMember[] ConfigDataMember {
            get {
                return this.configDataMemberField;
            }
            set {
                this.configDataMemberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfProductDetailsRequest {
        
        private ProductDetailsRequest[] productDetailsRequestField;
        
        [System.Xml.Serialization.XmlElementAttribute("ProductDetailsRequest", IsNullable=true)]
        public ProductDetailsRequest[] ProductDetailsRequest {
            get {
                return this.productDetailsRequestField;
            }
            set {
                this.productDetailsRequestField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfDynamicCustGridData {
        
        private DynamicCustGridData[] dynamicCustGridDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("DynamicCustGridData", IsNullable=true)]
        public DynamicCustGridData[] DynamicCustGridData {
            get {
                return this.dynamicCustGridDataField;
            }
            set {
                this.dynamicCustGridDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfLegDetails {
        
        private LegDetails[] legDetailsField;
        
        [System.Xml.Serialization.XmlElementAttribute("LegDetails", IsNullable=true)]
        public LegDetails[] LegDetails {
            get {
                return this.legDetailsField;
            }
            set {
                this.legDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfPushTokenRequest {
        
        private PushTokenRequest[] pushTokenRequestField;
        
        [System.Xml.Serialization.XmlElementAttribute("PushTokenRequest", IsNullable=true)]
        public PushTokenRequest[] PushTokenRequest {
            get {
                return this.pushTokenRequestField;
            }
            set {
                this.pushTokenRequestField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfCustomerGridProperties {
        
        private CustomerGridProperties[] customerGridPropertiesField;
        
        [System.Xml.Serialization.XmlElementAttribute("CustomerGridProperties", IsNullable=true)]
        public CustomerGridProperties[] CustomerGridProperties {
            get {
                return this.customerGridPropertiesField;
            }
            set {
                this.customerGridPropertiesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfInterSectionFieldsStaticData {
        
        private InterSectionFieldsStaticData[] interSectionFieldsStaticDataField;
        
        [System.Xml.Serialization.XmlElementAttribute("InterSectionFieldsStaticData", IsNullable=true)]
        public InterSectionFieldsStaticData[] InterSectionFieldsStaticData {
            get {
                return this.interSectionFieldsStaticDataField;
            }
            set {
                this.interSectionFieldsStaticDataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfFieldTabMapping {
        
        private FieldTabMapping[] fieldTabMappingField;
        
        [System.Xml.Serialization.XmlElementAttribute("FieldTabMapping", IsNullable=true)]
        public FieldTabMapping[] FieldTabMapping {
            get {
                return this.fieldTabMappingField;
            }
            set {
                this.fieldTabMappingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class ArrayOfDSNFunctionExecution {
        
        private DSNFunctionExecution[] dSNFunctionExecutionField;
        
        [System.Xml.Serialization.XmlElementAttribute("DSNFunctionExecution", IsNullable=true)]
        public DSNFunctionExecution[] DSNFunctionExecution {
            get {
                return this.dSNFunctionExecutionField;
            }
            set {
                this.dSNFunctionExecutionField = value;
            }
        }
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
namespace PelroRio.Services.MDI_EmailAlerts.V47.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/", IsNullable=false)]
    public partial class GetTextValue {
        
        private string configurationNameField;
        
        private int entityIDField;
        
        private bool entityIDFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConfigurationName {
            get {
                return this.configurationNameField;
            }
            set {
                this.configurationNameField = value;
            }
        }
        
        /// <remarks/>
        public int EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntityIDSpecified {
            get {
                return this.entityIDFieldSpecified;
            }
            set {
                this.entityIDFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/", IsNullable=false)]
    public partial class GetTextValueResponse {
        
        private string getTextValueResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetTextValueResult {
            get {
                return this.getTextValueResultField;
            }
            set {
                this.getTextValueResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/", IsNullable=false)]
    public partial class GetBoolValue {
        
        private string configurationNameField;
        
        private int entityIDField;
        
        private bool entityIDFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConfigurationName {
            get {
                return this.configurationNameField;
            }
            set {
                this.configurationNameField = value;
            }
        }
        
        /// <remarks/>
        public int EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntityIDSpecified {
            get {
                return this.entityIDFieldSpecified;
            }
            set {
                this.entityIDFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/Services/Configuration/09/SEP/2015/IPelroRioConfigurationProviderService/", IsNullable=false)]
    public partial class GetBoolValueResponse {
        
        private bool getBoolValueResultField;
        
        private bool getBoolValueResultFieldSpecified;
        
        /// <remarks/>
        public bool GetBoolValueResult {
            get {
                return this.getBoolValueResultField;
            }
            set {
                this.getBoolValueResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GetBoolValueResultSpecified {
            get {
                return this.getBoolValueResultFieldSpecified;
            }
            set {
                this.getBoolValueResultFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/DataContracts/LSS/2015/12/09/InterfaceApplicationSessionRequest/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/DataContracts/LSS/2015/12/09/InterfaceApplicationSessionRequest/", IsNullable=false)]
    public partial class InterfaceApplicationSessionRequest {
        
        private string applicationNameField;
        
        private string commandLineField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string ApplicationName {
            get {
                return this.applicationNameField;
            }
            set {
                this.applicationNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=true)]
        public string CommandLine {
            get {
                return this.commandLineField;
            }
            set {
                this.commandLineField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=false)]
    public partial class GlobalServerDate {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=false)]
    public partial class GlobalServerDateResponse {
        
        private System.DateTime globalServerDateResultField;
        
        private bool globalServerDateResultFieldSpecified;
        
        /// <remarks/>
        public System.DateTime GlobalServerDateResult {
            get {
                return this.globalServerDateResultField;
            }
            set {
                this.globalServerDateResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GlobalServerDateResultSpecified {
            get {
                return this.globalServerDateResultFieldSpecified;
            }
            set {
                this.globalServerDateResultFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=false)]
    public partial class DoesClientAndServerDateMatch {
        
        private System.DateTime clientDateField;
        
        private bool clientDateFieldSpecified;
        
        /// <remarks/>
        public System.DateTime ClientDate {
            get {
                return this.clientDateField;
            }
            set {
                this.clientDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClientDateSpecified {
            get {
                return this.clientDateFieldSpecified;
            }
            set {
                this.clientDateFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "15.1.550+gb5986828c8")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PelroRio/Services/Common/09/SEP/2015/ILibraryMethodsService/", IsNullable=false)]
    public partial class DoesClientAndServerDateMatchResponse {
        
        private bool doesClientAndServerDateMatchResultField;
        
        private bool doesClientAndServerDateMatchResultFieldSpecified;
        
        /// <remarks/>
        public bool DoesClientAndServerDateMatchResult {
            get {
                return this.doesClientAndServerDateMatchResultField;
            }
            set {
                this.doesClientAndServerDateMatchResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DoesClientAndServerDateMatchResultSpecified {
            get {
                return this.doesClientAndServerDateMatchResultFieldSpecified;
            }
            set {
                this.doesClientAndServerDateMatchResultFieldSpecified = value;
            }
        }
    }
}

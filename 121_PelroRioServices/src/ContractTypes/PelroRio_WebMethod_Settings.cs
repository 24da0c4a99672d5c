namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio.com/DataContracts/PelroRio_WebMethod_Settings")]
    [System.Xml.Serialization.XmlRootAttribute("PelroRio_WebMethod_Settings", Namespace="http://PelroRio.com/DataContracts/PelroRio_WebMethod_Settings", IsNullable=true)]
    public class PelroRio_WebMethod_Settings {
        
        private string uRLField;
        
        private string export_Topic_NameField;
        
        private string import_Topic_NameField;
        
        private string connectionFactoryField;
        
        private string clientGroupField;
        
        private string userNameField;
        
        private string passwordField;
        
        private string destinationField;
        
        private string entity_NameField;
        
        private string sSLField;
        
        private string sSL_Trust_Store_DirectoryField;
        
        private string domainNameField;
        
        private string countryCodeField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string URL {
            get {
                return this.uRLField;
            }
            set {
                this.uRLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Export_Topic_Name {
            get {
                return this.export_Topic_NameField;
            }
            set {
                this.export_Topic_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Import_Topic_Name {
            get {
                return this.import_Topic_NameField;
            }
            set {
                this.import_Topic_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConnectionFactory {
            get {
                return this.connectionFactoryField;
            }
            set {
                this.connectionFactoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientGroup {
            get {
                return this.clientGroupField;
            }
            set {
                this.clientGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Entity_Name {
            get {
                return this.entity_NameField;
            }
            set {
                this.entity_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SSL {
            get {
                return this.sSLField;
            }
            set {
                this.sSLField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SSL_Trust_Store_Directory {
            get {
                return this.sSL_Trust_Store_DirectoryField;
            }
            set {
                this.sSL_Trust_Store_DirectoryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DomainName {
            get {
                return this.domainNameField;
            }
            set {
                this.domainNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
    }
}

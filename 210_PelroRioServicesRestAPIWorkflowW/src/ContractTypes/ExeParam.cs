namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public partial class ExeParam {
        
        private string eXE_NameField;
        
        private string requires_load_ClickField;
        
        private string waitForExeToexitField;
        
        private string eightField;
        
        private string elevenField;
        
        private string fifthField;
        
        private string firstField;
        
        private string fourthField;
        
        private string nineField;
        
        private string secondField;
        
        private string seventhField;
        
        private string sixthField;
        
        private string tenField;
        
        private string thirdField;
        
        private string thirteenField;
        
        private string twelveField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EXE_Name {
            get {
                return this.eXE_NameField;
            }
            set {
                this.eXE_NameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Requires_load_Click {
            get {
                return this.requires_load_ClickField;
            }
            set {
                this.requires_load_ClickField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string WaitForExeToexit {
            get {
                return this.waitForExeToexitField;
            }
            set {
                this.waitForExeToexitField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string eight {
            get {
                return this.eightField;
            }
            set {
                this.eightField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string eleven {
            get {
                return this.elevenField;
            }
            set {
                this.elevenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fifth {
            get {
                return this.fifthField;
            }
            set {
                this.fifthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string first {
            get {
                return this.firstField;
            }
            set {
                this.firstField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string fourth {
            get {
                return this.fourthField;
            }
            set {
                this.fourthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string nine {
            get {
                return this.nineField;
            }
            set {
                this.nineField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string second {
            get {
                return this.secondField;
            }
            set {
                this.secondField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string seventh {
            get {
                return this.seventhField;
            }
            set {
                this.seventhField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sixth {
            get {
                return this.sixthField;
            }
            set {
                this.sixthField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ten {
            get {
                return this.tenField;
            }
            set {
                this.tenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string third {
            get {
                return this.thirdField;
            }
            set {
                this.thirdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string thirteen {
            get {
                return this.thirteenField;
            }
            set {
                this.thirteenField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string twelve {
            get {
                return this.twelveField;
            }
            set {
                this.twelveField = value;
            }
        }
    }
}

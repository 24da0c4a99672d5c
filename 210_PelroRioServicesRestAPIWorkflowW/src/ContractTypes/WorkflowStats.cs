namespace PelroRio.Services.RestAPIWorkflowWrapper.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.Workflow.Blotter", IsNullable=true)]
    public class WorkflowStats {
        
        private string bookingDoneMeField;
        
        private string bookingDoneSalesField;
        
        private string template_IDField;
        
        private string template_NameField;
        
        private string ticketsRaisedMeField;
        
        private string ticketsRaisedSalesField;
        
        private string totalCountMeField;
        
        private string totalCountMeSuccessField;
        
        private string totalCountSalesField;
        
        private string totalCountSalesSuccessField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BookingDoneMe {
            get {
                return this.bookingDoneMeField;
            }
            set {
                this.bookingDoneMeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BookingDoneSales {
            get {
                return this.bookingDoneSalesField;
            }
            set {
                this.bookingDoneSalesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_ID {
            get {
                return this.template_IDField;
            }
            set {
                this.template_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Name {
            get {
                return this.template_NameField;
            }
            set {
                this.template_NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TicketsRaisedMe {
            get {
                return this.ticketsRaisedMeField;
            }
            set {
                this.ticketsRaisedMeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TicketsRaisedSales {
            get {
                return this.ticketsRaisedSalesField;
            }
            set {
                this.ticketsRaisedSalesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalCountMe {
            get {
                return this.totalCountMeField;
            }
            set {
                this.totalCountMeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalCountMeSuccess {
            get {
                return this.totalCountMeSuccessField;
            }
            set {
                this.totalCountMeSuccessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalCountSales {
            get {
                return this.totalCountSalesField;
            }
            set {
                this.totalCountSalesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalCountSalesSuccess {
            get {
                return this.totalCountSalesSuccessField;
            }
            set {
                this.totalCountSalesSuccessField = value;
            }
        }
    }
}

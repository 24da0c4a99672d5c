namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="LegDetails", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public partial class LegDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string Deal_Customer_TypeField;
        
        private string BS_DirectionField;
        
        private string Customer_NameField;
        
        private string RM_NameField;
        
        private string RM_Employee_IDField;
        
        private string Book_NameField;
        
        private double No_Of_SharesField;
        
        private double Nominal_AmountField;
        
        private int CustomerIDField;
        
        private double Strike_PriceField;
        
        private double Customer_Price_NRField;
        
        private double Customer_YieldField;
        
        private string RemarkField;
        
        private string CurrencyField;
        
        private double Spot_PriceField;
        
        private string Deal_TypeField;
        
        private string Note_Deal_IdField;
        
        private string LegCountField;
        
        private string Parent_Deal_IDField;
        
        private string Order_StatusField;
        
        private string Book_IDField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Deal_Customer_Type {
            get {
                return this.Deal_Customer_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Deal_Customer_TypeField, value) != true)) {
                    this.Deal_Customer_TypeField = value;
                    this.RaisePropertyChanged("Deal_Customer_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=1)]
        public string BS_Direction {
            get {
                return this.BS_DirectionField;
            }
            set {
                if ((object.ReferenceEquals(this.BS_DirectionField, value) != true)) {
                    this.BS_DirectionField = value;
                    this.RaisePropertyChanged("BS_Direction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Customer_Name {
            get {
                return this.Customer_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Customer_NameField, value) != true)) {
                    this.Customer_NameField = value;
                    this.RaisePropertyChanged("Customer_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string RM_Name {
            get {
                return this.RM_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_NameField, value) != true)) {
                    this.RM_NameField = value;
                    this.RaisePropertyChanged("RM_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string RM_Employee_ID {
            get {
                return this.RM_Employee_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.RM_Employee_IDField, value) != true)) {
                    this.RM_Employee_IDField = value;
                    this.RaisePropertyChanged("RM_Employee_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Book_Name {
            get {
                return this.Book_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Book_NameField, value) != true)) {
                    this.Book_NameField = value;
                    this.RaisePropertyChanged("Book_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public double No_Of_Shares {
            get {
                return this.No_Of_SharesField;
            }
            set {
                if ((this.No_Of_SharesField.Equals(value) != true)) {
                    this.No_Of_SharesField = value;
                    this.RaisePropertyChanged("No_Of_Shares");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public double Nominal_Amount {
            get {
                return this.Nominal_AmountField;
            }
            set {
                if ((this.Nominal_AmountField.Equals(value) != true)) {
                    this.Nominal_AmountField = value;
                    this.RaisePropertyChanged("Nominal_Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public int CustomerID {
            get {
                return this.CustomerIDField;
            }
            set {
                if ((this.CustomerIDField.Equals(value) != true)) {
                    this.CustomerIDField = value;
                    this.RaisePropertyChanged("CustomerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public double Strike_Price {
            get {
                return this.Strike_PriceField;
            }
            set {
                if ((this.Strike_PriceField.Equals(value) != true)) {
                    this.Strike_PriceField = value;
                    this.RaisePropertyChanged("Strike_Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public double Customer_Price_NR {
            get {
                return this.Customer_Price_NRField;
            }
            set {
                if ((this.Customer_Price_NRField.Equals(value) != true)) {
                    this.Customer_Price_NRField = value;
                    this.RaisePropertyChanged("Customer_Price_NR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public double Customer_Yield {
            get {
                return this.Customer_YieldField;
            }
            set {
                if ((this.Customer_YieldField.Equals(value) != true)) {
                    this.Customer_YieldField = value;
                    this.RaisePropertyChanged("Customer_Yield");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string Remark {
            get {
                return this.RemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.RemarkField, value) != true)) {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string Currency {
            get {
                return this.CurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrencyField, value) != true)) {
                    this.CurrencyField = value;
                    this.RaisePropertyChanged("Currency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public double Spot_Price {
            get {
                return this.Spot_PriceField;
            }
            set {
                if ((this.Spot_PriceField.Equals(value) != true)) {
                    this.Spot_PriceField = value;
                    this.RaisePropertyChanged("Spot_Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string Deal_Type {
            get {
                return this.Deal_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Deal_TypeField, value) != true)) {
                    this.Deal_TypeField = value;
                    this.RaisePropertyChanged("Deal_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string Note_Deal_Id {
            get {
                return this.Note_Deal_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.Note_Deal_IdField, value) != true)) {
                    this.Note_Deal_IdField = value;
                    this.RaisePropertyChanged("Note_Deal_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string LegCount {
            get {
                return this.LegCountField;
            }
            set {
                if ((object.ReferenceEquals(this.LegCountField, value) != true)) {
                    this.LegCountField = value;
                    this.RaisePropertyChanged("LegCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string Parent_Deal_ID {
            get {
                return this.Parent_Deal_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Parent_Deal_IDField, value) != true)) {
                    this.Parent_Deal_IDField = value;
                    this.RaisePropertyChanged("Parent_Deal_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string Order_Status {
            get {
                return this.Order_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.Order_StatusField, value) != true)) {
                    this.Order_StatusField = value;
                    this.RaisePropertyChanged("Order_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string Book_ID {
            get {
                return this.Book_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Book_IDField, value) != true)) {
                    this.Book_IDField = value;
                    this.RaisePropertyChanged("Book_ID");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

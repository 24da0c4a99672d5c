using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using PelroRio.Services.RDRInterface.V47.UCPControlService.Interfaces;
using PelroRio.Services.RDRInterface.V47.UCPControlService.DataContracts;

namespace PelroRio.Services.RDRInterface.V47.UCPControlService
{
    #region Data Contracts

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UCPOrderMigration", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class UCPOrderMigration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string ProductTypeField;

        private int PackageIDField;

        private int ContractIDField;

        private string TrancheIDField;

        private float InvestmentNotionalField;

        private string FINIQPANIDField;

        private string CashDrAccountField;

        private string CashCrAccountField;

        private string ShareAccountMyrField;

        private string ShareAccountfcyField;

        private float SI_total_paid_in_amountField;

        private string TransactionChannelField;

        private System.DateTime InputDateField;

        private string Murex_Cust_IDField;

        private string StatusField;

        private string Acknowledged_ByField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember(IsRequired = true)]
        public string ProductType
        {
            get
            {
                return this.ProductTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ProductTypeField, value) != true))
                {
                    this.ProductTypeField = value;
                    this.RaisePropertyChanged("ProductType");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 1)]
        public int PackageID
        {
            get
            {
                return this.PackageIDField;
            }
            set
            {
                if ((this.PackageIDField.Equals(value) != true))
                {
                    this.PackageIDField = value;
                    this.RaisePropertyChanged("PackageID");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 2)]
        public int ContractID
        {
            get
            {
                return this.ContractIDField;
            }
            set
            {
                if ((this.ContractIDField.Equals(value) != true))
                {
                    this.ContractIDField = value;
                    this.RaisePropertyChanged("ContractID");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 3)]
        public string TrancheID
        {
            get
            {
                return this.TrancheIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TrancheIDField, value) != true))
                {
                    this.TrancheIDField = value;
                    this.RaisePropertyChanged("TrancheID");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 4)]
        public float InvestmentNotional
        {
            get
            {
                return this.InvestmentNotionalField;
            }
            set
            {
                if ((this.InvestmentNotionalField.Equals(value) != true))
                {
                    this.InvestmentNotionalField = value;
                    this.RaisePropertyChanged("InvestmentNotional");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 5)]
        public string FINIQPANID
        {
            get
            {
                return this.FINIQPANIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FINIQPANIDField, value) != true))
                {
                    this.FINIQPANIDField = value;
                    this.RaisePropertyChanged("FINIQPANID");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 6)]
        public string CashDrAccount
        {
            get
            {
                return this.CashDrAccountField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CashDrAccountField, value) != true))
                {
                    this.CashDrAccountField = value;
                    this.RaisePropertyChanged("CashDrAccount");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 7)]
        public string CashCrAccount
        {
            get
            {
                return this.CashCrAccountField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CashCrAccountField, value) != true))
                {
                    this.CashCrAccountField = value;
                    this.RaisePropertyChanged("CashCrAccount");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 8)]
        public string ShareAccountMyr
        {
            get
            {
                return this.ShareAccountMyrField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ShareAccountMyrField, value) != true))
                {
                    this.ShareAccountMyrField = value;
                    this.RaisePropertyChanged("ShareAccountMyr");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 9)]
        public string ShareAccountfcy
        {
            get
            {
                return this.ShareAccountfcyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ShareAccountfcyField, value) != true))
                {
                    this.ShareAccountfcyField = value;
                    this.RaisePropertyChanged("ShareAccountfcy");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 10)]
        public float SI_total_paid_in_amount
        {
            get
            {
                return this.SI_total_paid_in_amountField;
            }
            set
            {
                if ((this.SI_total_paid_in_amountField.Equals(value) != true))
                {
                    this.SI_total_paid_in_amountField = value;
                    this.RaisePropertyChanged("SI_total_paid_in_amount");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 11)]
        public string TransactionChannel
        {
            get
            {
                return this.TransactionChannelField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TransactionChannelField, value) != true))
                {
                    this.TransactionChannelField = value;
                    this.RaisePropertyChanged("TransactionChannel");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 12)]
        public System.DateTime InputDate
        {
            get
            {
                return this.InputDateField;
            }
            set
            {
                if ((this.InputDateField.Equals(value) != true))
                {
                    this.InputDateField = value;
                    this.RaisePropertyChanged("InputDate");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 13)]
        public string Murex_Cust_ID
        {
            get
            {
                return this.Murex_Cust_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Murex_Cust_IDField, value) != true))
                {
                    this.Murex_Cust_IDField = value;
                    this.RaisePropertyChanged("Murex_Cust_ID");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 14)]
        public string Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                if ((object.ReferenceEquals(this.StatusField, value) != true))
                {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 15)]
        public string Acknowledged_By
        {
            get
            {
                return this.Acknowledged_ByField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Acknowledged_ByField, value) != true))
                {
                    this.Acknowledged_ByField = value;
                    this.RaisePropertyChanged("Acknowledged_By");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "UCPScheduleMigration", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class UCPScheduleMigration : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string PACKAGEIDField;

        private string EVENTField;

        private string FIXINGDATEField;

        private string SETTLEMENTDATEField;

        private string OptionNotionalField;

        private string MTMInceptionField;

        private string SuccessField;

        private string RemarkField;


        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }


        [DataMember(IsRequired = true)]
        public string PACKAGEID
        {
            get
            {
                return this.PACKAGEIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.PACKAGEIDField, value) != true))
                {
                    this.PACKAGEIDField = value;
                    this.RaisePropertyChanged("PACKAGEID");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 1)]
        public string EVENT
        {
            get
            {
                return this.EVENTField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EVENTField, value) != true))
                {
                    this.EVENTField = value;
                    this.RaisePropertyChanged("EVENT");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 2)]
        public string FIXINGDATE
        {
            get
            {
                return this.FIXINGDATEField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FIXINGDATEField, value) != true))
                {
                    this.FIXINGDATEField = value;
                    this.RaisePropertyChanged("FIXINGDATE");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 3)]
        public string SETTLEMENTDATE
        {
            get
            {
                return this.SETTLEMENTDATEField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SETTLEMENTDATEField, value) != true))
                {
                    this.SETTLEMENTDATEField = value;
                    this.RaisePropertyChanged("SETTLEMENTDATE");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 4)]
        public string OptionNotional
        {
            get
            {
                return this.OptionNotionalField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OptionNotionalField, value) != true))
                {
                    this.OptionNotionalField = value;
                    this.RaisePropertyChanged("OptionNotional");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 5)]
        public string MTMInception
        {
            get
            {
                return this.MTMInceptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MTMInceptionField, value) != true))
                {
                    this.MTMInceptionField = value;
                    this.RaisePropertyChanged("MTMInception");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 6)]
        public string Success
        {
            get
            {
                return this.SuccessField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SuccessField, value) != true))
                {
                    this.SuccessField = value;
                    this.RaisePropertyChanged("Success");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 7)]
        public string Remark
        {
            get
            {
                return this.RemarkField;
            }
            set
            {
                if ((object.ReferenceEquals(this.RemarkField, value) != true))
                {
                    this.RemarkField = value;
                    this.RaisePropertyChanged("Remark");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReadFieldDetails", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    public class ReadFieldDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private FieldDetails[] UDFFieldsField;

        private FieldDetails[] CustomTabField;

        private CustGridDynamicColumnDetails[][] CustGridField;

        private Dropdowns[] DropdownsField;

        private BasketEntryUIColumns[] oBaksetArrayField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember(IsRequired = true)]
        public FieldDetails[] UDFFields
        {
            get
            {
                return this.UDFFieldsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UDFFieldsField, value) != true))
                {
                    this.UDFFieldsField = value;
                    this.RaisePropertyChanged("UDFFields");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 1)]
        public FieldDetails[] CustomTab
        {
            get
            {
                return this.CustomTabField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CustomTabField, value) != true))
                {
                    this.CustomTabField = value;
                    this.RaisePropertyChanged("CustomTab");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 2)]
        public CustGridDynamicColumnDetails[][] CustGrid
        {
            get
            {
                return this.CustGridField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CustGridField, value) != true))
                {
                    this.CustGridField = value;
                    this.RaisePropertyChanged("CustGrid");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 3)]
        public Dropdowns[] Dropdowns
        {
            get
            {
                return this.DropdownsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DropdownsField, value) != true))
                {
                    this.DropdownsField = value;
                    this.RaisePropertyChanged("Dropdowns");
                }
            }
        }

        [DataMember(IsRequired = true, Order = 4)]
        public BasketEntryUIColumns[] oBaksetArray
        {
            get
            {
                return this.oBaksetArrayField;
            }
            set
            {
                if ((object.ReferenceEquals(this.oBaksetArrayField, value) != true))
                {
                    this.oBaksetArrayField = value;
                    this.RaisePropertyChanged("oBaksetArray");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "BasketEntryUIColumns", Namespace = "http://schemas.datacontract.org/2004/07/PelroRio.Service.BasketEntry.DataContracts")]
    public class BasketEntryUIColumns : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ColumnNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ColumnHeaderField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SourcingLinkField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DefaultValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool VisibleYNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReadOnlyYNField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MandatoryField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FormulaeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long SequenceNoField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IsVectorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long TemplateIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string tildaSepFormulaColumnsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ColorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int WidthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int SortIndexField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [DataMember()]
        public long ID
        {
            get
            {
                return this.IDField;
            }
            set
            {
                if ((this.IDField.Equals(value) != true))
                {
                    this.IDField = value;
                    this.RaisePropertyChanged("ID");
                }
            }
        }

        [DataMember(Order = 1)]
        public string ColumnName
        {
            get
            {
                return this.ColumnNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ColumnNameField, value) != true))
                {
                    this.ColumnNameField = value;
                    this.RaisePropertyChanged("ColumnName");
                }
            }
        }

        [DataMember(Order = 2)]
        public string ColumnHeader
        {
            get
            {
                return this.ColumnHeaderField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ColumnHeaderField, value) != true))
                {
                    this.ColumnHeaderField = value;
                    this.RaisePropertyChanged("ColumnHeader");
                }
            }
        }

        [DataMember(Order = 3)]
        public string DataType
        {
            get
            {
                return this.DataTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DataTypeField, value) != true))
                {
                    this.DataTypeField = value;
                    this.RaisePropertyChanged("DataType");
                }
            }
        }
        [DataMember(Order = 4)]
        public string SourcingLink
        {
            get
            {
                return this.SourcingLinkField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SourcingLinkField, value) != true))
                {
                    this.SourcingLinkField = value;
                    this.RaisePropertyChanged("SourcingLink");
                }
            }
        }

        [DataMember(Order = 5)]
        public string DefaultValue
        {
            get
            {
                return this.DefaultValueField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DefaultValueField, value) != true))
                {
                    this.DefaultValueField = value;
                    this.RaisePropertyChanged("DefaultValue");
                }
            }
        }

        [DataMember(Order = 6)]
        public bool VisibleYN
        {
            get
            {
                return this.VisibleYNField;
            }
            set
            {
                if ((this.VisibleYNField.Equals(value) != true))
                {
                    this.VisibleYNField = value;
                    this.RaisePropertyChanged("VisibleYN");
                }
            }
        }

        [DataMember(Order = 7)]
        public bool ReadOnlyYN
        {
            get
            {
                return this.ReadOnlyYNField;
            }
            set
            {
                if ((this.ReadOnlyYNField.Equals(value) != true))
                {
                    this.ReadOnlyYNField = value;
                    this.RaisePropertyChanged("ReadOnlyYN");
                }
            }
        }

        [DataMember(Order = 8)]
        public bool Mandatory
        {
            get
            {
                return this.MandatoryField;
            }
            set
            {
                if ((this.MandatoryField.Equals(value) != true))
                {
                    this.MandatoryField = value;
                    this.RaisePropertyChanged("Mandatory");
                }
            }
        }

        [DataMember(Order = 9)]
        public string Formulae
        {
            get
            {
                return this.FormulaeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.FormulaeField, value) != true))
                {
                    this.FormulaeField = value;
                    this.RaisePropertyChanged("Formulae");
                }
            }
        }

        [DataMember(Order = 10)]
        public long SequenceNo
        {
            get
            {
                return this.SequenceNoField;
            }
            set
            {
                if ((this.SequenceNoField.Equals(value) != true))
                {
                    this.SequenceNoField = value;
                    this.RaisePropertyChanged("SequenceNo");
                }
            }
        }

        [DataMember(Order = 11)]
        public string IsVector
        {
            get
            {
                return this.IsVectorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IsVectorField, value) != true))
                {
                    this.IsVectorField = value;
                    this.RaisePropertyChanged("IsVector");
                }
            }
        }

        [DataMember(Order = 12)]
        public long TemplateID
        {
            get
            {
                return this.TemplateIDField;
            }
            set
            {
                if ((this.TemplateIDField.Equals(value) != true))
                {
                    this.TemplateIDField = value;
                    this.RaisePropertyChanged("TemplateID");
                }
            }
        }

        [DataMember(Order = 13)]
        public string tildaSepFormulaColumns
        {
            get
            {
                return this.tildaSepFormulaColumnsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.tildaSepFormulaColumnsField, value) != true))
                {
                    this.tildaSepFormulaColumnsField = value;
                    this.RaisePropertyChanged("tildaSepFormulaColumns");
                }
            }
        }

        [DataMember(Order = 14)]
        public string Color
        {
            get
            {
                return this.ColorField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ColorField, value) != true))
                {
                    this.ColorField = value;
                    this.RaisePropertyChanged("Color");
                }
            }
        }

        [DataMember(Order = 15)]
        public int Width
        {
            get
            {
                return this.WidthField;
            }
            set
            {
                if ((this.WidthField.Equals(value) != true))
                {
                    this.WidthField = value;
                    this.RaisePropertyChanged("Width");
                }
            }
        }

        [DataMember(Order = 16)]
        public int SortIndex
        {
            get
            {
                return this.SortIndexField;
            }
            set
            {
                if ((this.SortIndexField.Equals(value) != true))
                {
                    this.SortIndexField = value;
                    this.RaisePropertyChanged("SortIndex");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    #endregion

}//end namespace

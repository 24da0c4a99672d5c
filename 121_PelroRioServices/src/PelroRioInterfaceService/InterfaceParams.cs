using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace PelroRio.Services.PelroRioInterfaceService
{
    [Serializable]
    [DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "InterfaceParams", Namespace = "http://PelroRio.com/DataContracts/InterfaceParams")]
    class InterfaceParams : IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        [System.Runtime.Serialization.OptionalField()]
        private bool UseDbToExtractDealDataField;
        private string App_IDField;
        private string Template_CodeField;
        private string Product_CodeField;
        private int Home_Entity_IDField;
        private string CSVMappedEntityIDsField;
        private string InterfaceTypeField;
        [System.Runtime.Serialization.OptionalField()]
        private string[] Deal_NoField;
        [System.Runtime.Serialization.OptionalField()]
        private string Export_Pending_FlagField;
        [System.Runtime.Serialization.OptionalField()]
        private string Event_CodeField;
        [System.Runtime.Serialization.OptionalField()]
        private string Documnet_Generation_TypeField;
        [System.Runtime.Serialization.OptionalField()]
        private string IntervalField;
        [System.Runtime.Serialization.OptionalField()]
        private string Interface_MethodField;
        private string BusinessDateField;
        private string IsAllEntityFlagField;
        [System.Runtime.Serialization.OptionalField()]
        private string CutOffTimeField;
        [System.Runtime.Serialization.OptionalField()]
        private string UseCutOffTimeField;
        [System.Runtime.Serialization.OptionalField()]
        private string UCPTemplateRefField;
        [System.Runtime.Serialization.OptionalField()]
        private string AutoSTPFlagField;
        [System.Runtime.Serialization.OptionalField()]
        private string EventBasedInterfaceYNField;
        [System.Runtime.Serialization.OptionalField()]
        private string MessageTypeField;
        [System.Runtime.Serialization.OptionalField()]
        private string CCSIDField;
        [System.Runtime.Serialization.OptionalField()]
        private string Product_TypeField;
        [System.Runtime.Serialization.OptionalField()]
        private string UCPButtonIdField;
        [System.Runtime.Serialization.OptionalField()]
        private string UCPTokenIdField;
        [System.Runtime.Serialization.OptionalField()]
        private string InterfaceDealTypeField;
        [System.Runtime.Serialization.OptionalField()]
        private string SCTRSCModeField;
        [System.Runtime.Serialization.OptionalField()]
        private int SCTRSCRetryField;
        [System.Runtime.Serialization.OptionalField()]
        private string SCTRSCRetryExceededField;
        [System.Runtime.Serialization.OptionalField()]
        private string ResponseEventCodeField;

        [Browsable(false)]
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal bool UseDbToExtractDealData
        {
            get
            {
                return this.UseDbToExtractDealDataField;
            }
            set
            {
                if ((this.UseDbToExtractDealDataField.Equals(value) != true))
                {
                    this.UseDbToExtractDealDataField = value;
                    this.RaisePropertyChanged("UseDbToExtractDealData");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 1)]
        internal string App_ID
        {
            get
            {
                return this.App_IDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.App_IDField, value) != true))
                {
                    this.App_IDField = value;
                    this.RaisePropertyChanged("App_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 2)]
        internal string Template_Code
        {
            get
            {
                return this.Template_CodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Template_CodeField, value) != true))
                {
                    this.Template_CodeField = value;
                    this.RaisePropertyChanged("Template_Code");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 3)]
        internal string Product_Code
        {
            get
            {
                return this.Product_CodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Product_CodeField, value) != true))
                {
                    this.Product_CodeField = value;
                    this.RaisePropertyChanged("Product_Code");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 4)]
        internal int Home_Entity_ID
        {
            get
            {
                return this.Home_Entity_IDField;
            }
            set
            {
                if ((this.Home_Entity_IDField.Equals(value) != true))
                {
                    this.Home_Entity_IDField = value;
                    this.RaisePropertyChanged("Home_Entity_ID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 5)]
        internal string CSVMappedEntityIDs
        {
            get
            {
                return this.CSVMappedEntityIDsField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CSVMappedEntityIDsField, value) != true))
                {
                    this.CSVMappedEntityIDsField = value;
                    this.RaisePropertyChanged("CSVMappedEntityIDs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 6)]
        internal string InterfaceType
        {
            get
            {
                return this.InterfaceTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InterfaceTypeField, value) != true))
                {
                    this.InterfaceTypeField = value;
                    this.RaisePropertyChanged("InterfaceType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 7)]
        internal string[] Deal_No
        {
            get
            {
                return this.Deal_NoField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Deal_NoField, value) != true))
                {
                    this.Deal_NoField = value;
                    this.RaisePropertyChanged("Deal_No");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 8)]
        internal string Export_Pending_Flag
        {
            get
            {
                return this.Export_Pending_FlagField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Export_Pending_FlagField, value) != true))
                {
                    this.Export_Pending_FlagField = value;
                    this.RaisePropertyChanged("Export_Pending_Flag");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 9)]
        internal string Event_Code
        {
            get
            {
                return this.Event_CodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Event_CodeField, value) != true))
                {
                    this.Event_CodeField = value;
                    this.RaisePropertyChanged("Event_Code");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 10)]
        internal string Documnet_Generation_Type
        {
            get
            {
                return this.Documnet_Generation_TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Documnet_Generation_TypeField, value) != true))
                {
                    this.Documnet_Generation_TypeField = value;
                    this.RaisePropertyChanged("Documnet_Generation_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 11)]
        internal string Interval
        {
            get
            {
                return this.IntervalField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IntervalField, value) != true))
                {
                    this.IntervalField = value;
                    this.RaisePropertyChanged("Interval");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 12)]
        internal string Interface_Method
        {
            get
            {
                return this.Interface_MethodField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Interface_MethodField, value) != true))
                {
                    this.Interface_MethodField = value;
                    this.RaisePropertyChanged("Interface_Method");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 13)]
        internal string BusinessDate
        {
            get
            {
                return this.BusinessDateField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BusinessDateField, value) != true))
                {
                    this.BusinessDateField = value;
                    this.RaisePropertyChanged("BusinessDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true, Order = 14)]
        internal string IsAllEntityFlag
        {
            get
            {
                return this.IsAllEntityFlagField;
            }
            set
            {
                if ((object.ReferenceEquals(this.IsAllEntityFlagField, value) != true))
                {
                    this.IsAllEntityFlagField = value;
                    this.RaisePropertyChanged("IsAllEntityFlag");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 15)]
        internal string CutOffTime
        {
            get
            {
                return this.CutOffTimeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CutOffTimeField, value) != true))
                {
                    this.CutOffTimeField = value;
                    this.RaisePropertyChanged("CutOffTime");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 16)]
        internal string UseCutOffTime
        {
            get
            {
                return this.UseCutOffTimeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UseCutOffTimeField, value) != true))
                {
                    this.UseCutOffTimeField = value;
                    this.RaisePropertyChanged("UseCutOffTime");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 17)]
        internal string UCPTemplateRef
        {
            get
            {
                return this.UCPTemplateRefField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCPTemplateRefField, value) != true))
                {
                    this.UCPTemplateRefField = value;
                    this.RaisePropertyChanged("UCPTemplateRef");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 18)]
        internal string AutoSTPFlag
        {
            get
            {
                return this.AutoSTPFlagField;
            }
            set
            {
                if ((object.ReferenceEquals(this.AutoSTPFlagField, value) != true))
                {
                    this.AutoSTPFlagField = value;
                    this.RaisePropertyChanged("AutoSTPFlag");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 19)]
        internal string EventBasedInterfaceYN
        {
            get
            {
                return this.EventBasedInterfaceYNField;
            }
            set
            {
                if ((object.ReferenceEquals(this.EventBasedInterfaceYNField, value) != true))
                {
                    this.EventBasedInterfaceYNField = value;
                    this.RaisePropertyChanged("EventBasedInterfaceYN");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 20)]
        internal string MessageType
        {
            get
            {
                return this.MessageTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MessageTypeField, value) != true))
                {
                    this.MessageTypeField = value;
                    this.RaisePropertyChanged("MessageType");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 21)]
        internal string CCSID
        {
            get
            {
                return this.CCSIDField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CCSIDField, value) != true))
                {
                    this.CCSIDField = value;
                    this.RaisePropertyChanged("CCSID");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 22)]
        internal string Product_Type
        {
            get
            {
                return this.Product_TypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.Product_TypeField, value) != true))
                {
                    this.Product_TypeField = value;
                    this.RaisePropertyChanged("Product_Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order = 23)]
        internal string UCPButtonId
        {
            get
            {
                return this.UCPButtonIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCPButtonIdField, value) != true))
                {
                    this.UCPButtonIdField = value;
                    this.RaisePropertyChanged("UCPButtonId");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 24)]
        internal string UCPTokenId
        {
            get
            {
                return this.UCPTokenIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UCPTokenIdField, value) != true))
                {
                    this.UCPTokenIdField = value;
                    this.RaisePropertyChanged("UCPTokenId");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 25)]
        internal string InterfaceDealType
        {
            get
            {
                return this.InterfaceDealTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.InterfaceDealTypeField, value) != true))
                {
                    this.InterfaceDealTypeField = value;
                    this.RaisePropertyChanged("InterfaceDealType");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 26)]
        internal string SCTRSCMode
        {
            get
            {
                return this.SCTRSCModeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SCTRSCModeField, value) != true))
                {
                    this.SCTRSCModeField = value;
                    this.RaisePropertyChanged("SCTRSCMode");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue = false, Order = 27)]
        internal int SCTRSCRetry
        {
            get
            {
                return this.SCTRSCRetryField;
            }
            set
            {
                if ((this.SCTRSCRetryField.Equals(value) != true))
                {
                    this.SCTRSCRetryField = value;
                    this.RaisePropertyChanged("SCTRSCRetry");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 28)]
        internal string SCTRSCRetryExceeded
        {
            get
            {
                return this.SCTRSCRetryExceededField;
            }
            set
            {
                if ((object.ReferenceEquals(this.SCTRSCRetryExceededField, value) != true))
                {
                    this.SCTRSCRetryExceededField = value;
                    this.RaisePropertyChanged("SCTRSCRetryExceeded");
                }
            }
        }
        [System.Runtime.Serialization.DataMemberAttribute(Order = 29)]
        internal string ResponseEventCode
        {
            get
            {
                return this.ResponseEventCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ResponseEventCodeField, value) != true))
                {
                    this.ResponseEventCodeField = value;
                    this.RaisePropertyChanged("ResponseEventCode");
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
}

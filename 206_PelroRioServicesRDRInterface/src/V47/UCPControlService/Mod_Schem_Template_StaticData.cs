namespace PelroRio.Services.RDRInterface.V47.UCPControlService {
    using System.Runtime.Serialization;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Mod_Schem_Template_StaticData", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.SerializableAttribute()]
    public partial class Mod_Schem_Template_StaticData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string Product_IdField;
        
        private string Product_NameField;
        
        private string Product_CodeField;
        
        private string PC_Misc1Field;
        
        private string Scheme_AliasField;
        
        private string Scheme_CodeField;
        
        private string Scheme_NameField;
        
        private string Strategy_PrefixField;
        
        private string Misc5Field;
        
        private string Template_IdField;
        
        private string Template_CodeField;
        
        private string Template_NameField;
        
        private string Misc1Field;
        
        private string Template_Asset_ClassField;
        
        private string Price_Yield_Calc_YNField;
        
        private string Pricelist_YNField;
        
        private string BeneficiaryField;
        
        private string UCP_CollaterExposureField;
        
        private string Layout_StyleField;
        
        private string Layout_SizeField;
        
        private string Hedging_TypeField;
        
        private string MarketBuyField;
        
        private string MarketSellField;
        
        private string ClientBuyField;
        
        private string ClientSellField;
        
        private string Product_FinderYNField;
        
        private string MarketLegField;
        
        private string ClientLegField;
        
        private string Client_OnlyField;
        
        private string Max_Client_LegsField;
        
        private string ShowClientGridField;
        
        private string UCP_SchemaField;
        
        private string UCP_TableNameField;
        
        private string UCP_DbNameField;
        
        private string Control_typeField;
        
        private string LayoutSequenceField;
        
        private string TM_HideMarketLegField;
        
        private string DealEntryControlSequenceField;
        
        private string DealEntryControlsVisibilityField;
        
        private string Basket_SizeField;
        
        private string BlankNotionalYNField;
        
        private string SaveChild_YNField;
        
        private string AllowScheduleFireAndForgetField;
        
        private string FollowUserFacingSeqinScheduleField;
        
        private string UCPOpenWFLAfterDealSaveField;
        
        private string TM_AppUserNameField;
        
        private string ScheduleLogicField;
        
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
        public string Product_Id {
            get {
                return this.Product_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_IdField, value) != true)) {
                    this.Product_IdField = value;
                    this.RaisePropertyChanged("Product_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Product_Name {
            get {
                return this.Product_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_NameField, value) != true)) {
                    this.Product_NameField = value;
                    this.RaisePropertyChanged("Product_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
        public string Product_Code {
            get {
                return this.Product_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_CodeField, value) != true)) {
                    this.Product_CodeField = value;
                    this.RaisePropertyChanged("Product_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=3)]
        public string PC_Misc1 {
            get {
                return this.PC_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.PC_Misc1Field, value) != true)) {
                    this.PC_Misc1Field = value;
                    this.RaisePropertyChanged("PC_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
        public string Scheme_Alias {
            get {
                return this.Scheme_AliasField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheme_AliasField, value) != true)) {
                    this.Scheme_AliasField = value;
                    this.RaisePropertyChanged("Scheme_Alias");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
        public string Scheme_Code {
            get {
                return this.Scheme_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheme_CodeField, value) != true)) {
                    this.Scheme_CodeField = value;
                    this.RaisePropertyChanged("Scheme_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
        public string Scheme_Name {
            get {
                return this.Scheme_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Scheme_NameField, value) != true)) {
                    this.Scheme_NameField = value;
                    this.RaisePropertyChanged("Scheme_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=7)]
        public string Strategy_Prefix {
            get {
                return this.Strategy_PrefixField;
            }
            set {
                if ((object.ReferenceEquals(this.Strategy_PrefixField, value) != true)) {
                    this.Strategy_PrefixField = value;
                    this.RaisePropertyChanged("Strategy_Prefix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=8)]
        public string Misc5 {
            get {
                return this.Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc5Field, value) != true)) {
                    this.Misc5Field = value;
                    this.RaisePropertyChanged("Misc5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=9)]
        public string Template_Id {
            get {
                return this.Template_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_IdField, value) != true)) {
                    this.Template_IdField = value;
                    this.RaisePropertyChanged("Template_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
        public string Template_Code {
            get {
                return this.Template_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_CodeField, value) != true)) {
                    this.Template_CodeField = value;
                    this.RaisePropertyChanged("Template_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
        public string Template_Name {
            get {
                return this.Template_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_NameField, value) != true)) {
                    this.Template_NameField = value;
                    this.RaisePropertyChanged("Template_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
        public string Misc1 {
            get {
                return this.Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Misc1Field, value) != true)) {
                    this.Misc1Field = value;
                    this.RaisePropertyChanged("Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
        public string Template_Asset_Class {
            get {
                return this.Template_Asset_ClassField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_Asset_ClassField, value) != true)) {
                    this.Template_Asset_ClassField = value;
                    this.RaisePropertyChanged("Template_Asset_Class");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
        public string Price_Yield_Calc_YN {
            get {
                return this.Price_Yield_Calc_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Price_Yield_Calc_YNField, value) != true)) {
                    this.Price_Yield_Calc_YNField = value;
                    this.RaisePropertyChanged("Price_Yield_Calc_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
        public string Pricelist_YN {
            get {
                return this.Pricelist_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Pricelist_YNField, value) != true)) {
                    this.Pricelist_YNField = value;
                    this.RaisePropertyChanged("Pricelist_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
        public string Beneficiary {
            get {
                return this.BeneficiaryField;
            }
            set {
                if ((object.ReferenceEquals(this.BeneficiaryField, value) != true)) {
                    this.BeneficiaryField = value;
                    this.RaisePropertyChanged("Beneficiary");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
        public string UCP_CollaterExposure {
            get {
                return this.UCP_CollaterExposureField;
            }
            set {
                if ((object.ReferenceEquals(this.UCP_CollaterExposureField, value) != true)) {
                    this.UCP_CollaterExposureField = value;
                    this.RaisePropertyChanged("UCP_CollaterExposure");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
        public string Layout_Style {
            get {
                return this.Layout_StyleField;
            }
            set {
                if ((object.ReferenceEquals(this.Layout_StyleField, value) != true)) {
                    this.Layout_StyleField = value;
                    this.RaisePropertyChanged("Layout_Style");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
        public string Layout_Size {
            get {
                return this.Layout_SizeField;
            }
            set {
                if ((object.ReferenceEquals(this.Layout_SizeField, value) != true)) {
                    this.Layout_SizeField = value;
                    this.RaisePropertyChanged("Layout_Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
        public string Hedging_Type {
            get {
                return this.Hedging_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.Hedging_TypeField, value) != true)) {
                    this.Hedging_TypeField = value;
                    this.RaisePropertyChanged("Hedging_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=21)]
        public string MarketBuy {
            get {
                return this.MarketBuyField;
            }
            set {
                if ((object.ReferenceEquals(this.MarketBuyField, value) != true)) {
                    this.MarketBuyField = value;
                    this.RaisePropertyChanged("MarketBuy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=22)]
        public string MarketSell {
            get {
                return this.MarketSellField;
            }
            set {
                if ((object.ReferenceEquals(this.MarketSellField, value) != true)) {
                    this.MarketSellField = value;
                    this.RaisePropertyChanged("MarketSell");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=23)]
        public string ClientBuy {
            get {
                return this.ClientBuyField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientBuyField, value) != true)) {
                    this.ClientBuyField = value;
                    this.RaisePropertyChanged("ClientBuy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=24)]
        public string ClientSell {
            get {
                return this.ClientSellField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientSellField, value) != true)) {
                    this.ClientSellField = value;
                    this.RaisePropertyChanged("ClientSell");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
        public string Product_FinderYN {
            get {
                return this.Product_FinderYNField;
            }
            set {
                if ((object.ReferenceEquals(this.Product_FinderYNField, value) != true)) {
                    this.Product_FinderYNField = value;
                    this.RaisePropertyChanged("Product_FinderYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
        public string MarketLeg {
            get {
                return this.MarketLegField;
            }
            set {
                if ((object.ReferenceEquals(this.MarketLegField, value) != true)) {
                    this.MarketLegField = value;
                    this.RaisePropertyChanged("MarketLeg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
        public string ClientLeg {
            get {
                return this.ClientLegField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientLegField, value) != true)) {
                    this.ClientLegField = value;
                    this.RaisePropertyChanged("ClientLeg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
        public string Client_Only {
            get {
                return this.Client_OnlyField;
            }
            set {
                if ((object.ReferenceEquals(this.Client_OnlyField, value) != true)) {
                    this.Client_OnlyField = value;
                    this.RaisePropertyChanged("Client_Only");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
        public string Max_Client_Legs {
            get {
                return this.Max_Client_LegsField;
            }
            set {
                if ((object.ReferenceEquals(this.Max_Client_LegsField, value) != true)) {
                    this.Max_Client_LegsField = value;
                    this.RaisePropertyChanged("Max_Client_Legs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
        public string ShowClientGrid {
            get {
                return this.ShowClientGridField;
            }
            set {
                if ((object.ReferenceEquals(this.ShowClientGridField, value) != true)) {
                    this.ShowClientGridField = value;
                    this.RaisePropertyChanged("ShowClientGrid");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
        public string UCP_Schema {
            get {
                return this.UCP_SchemaField;
            }
            set {
                if ((object.ReferenceEquals(this.UCP_SchemaField, value) != true)) {
                    this.UCP_SchemaField = value;
                    this.RaisePropertyChanged("UCP_Schema");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
        public string UCP_TableName {
            get {
                return this.UCP_TableNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UCP_TableNameField, value) != true)) {
                    this.UCP_TableNameField = value;
                    this.RaisePropertyChanged("UCP_TableName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
        public string UCP_DbName {
            get {
                return this.UCP_DbNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UCP_DbNameField, value) != true)) {
                    this.UCP_DbNameField = value;
                    this.RaisePropertyChanged("UCP_DbName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
        public string Control_type {
            get {
                return this.Control_typeField;
            }
            set {
                if ((object.ReferenceEquals(this.Control_typeField, value) != true)) {
                    this.Control_typeField = value;
                    this.RaisePropertyChanged("Control_type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
        public string LayoutSequence {
            get {
                return this.LayoutSequenceField;
            }
            set {
                if ((object.ReferenceEquals(this.LayoutSequenceField, value) != true)) {
                    this.LayoutSequenceField = value;
                    this.RaisePropertyChanged("LayoutSequence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
        public string TM_HideMarketLeg {
            get {
                return this.TM_HideMarketLegField;
            }
            set {
                if ((object.ReferenceEquals(this.TM_HideMarketLegField, value) != true)) {
                    this.TM_HideMarketLegField = value;
                    this.RaisePropertyChanged("TM_HideMarketLeg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
        public string DealEntryControlSequence {
            get {
                return this.DealEntryControlSequenceField;
            }
            set {
                if ((object.ReferenceEquals(this.DealEntryControlSequenceField, value) != true)) {
                    this.DealEntryControlSequenceField = value;
                    this.RaisePropertyChanged("DealEntryControlSequence");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
        public string DealEntryControlsVisibility {
            get {
                return this.DealEntryControlsVisibilityField;
            }
            set {
                if ((object.ReferenceEquals(this.DealEntryControlsVisibilityField, value) != true)) {
                    this.DealEntryControlsVisibilityField = value;
                    this.RaisePropertyChanged("DealEntryControlsVisibility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
        public string Basket_Size {
            get {
                return this.Basket_SizeField;
            }
            set {
                if ((object.ReferenceEquals(this.Basket_SizeField, value) != true)) {
                    this.Basket_SizeField = value;
                    this.RaisePropertyChanged("Basket_Size");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=40)]
        public string BlankNotionalYN {
            get {
                return this.BlankNotionalYNField;
            }
            set {
                if ((object.ReferenceEquals(this.BlankNotionalYNField, value) != true)) {
                    this.BlankNotionalYNField = value;
                    this.RaisePropertyChanged("BlankNotionalYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=41)]
        public string SaveChild_YN {
            get {
                return this.SaveChild_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.SaveChild_YNField, value) != true)) {
                    this.SaveChild_YNField = value;
                    this.RaisePropertyChanged("SaveChild_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=42)]
        public string AllowScheduleFireAndForget {
            get {
                return this.AllowScheduleFireAndForgetField;
            }
            set {
                if ((object.ReferenceEquals(this.AllowScheduleFireAndForgetField, value) != true)) {
                    this.AllowScheduleFireAndForgetField = value;
                    this.RaisePropertyChanged("AllowScheduleFireAndForget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=43)]
        public string FollowUserFacingSeqinSchedule {
            get {
                return this.FollowUserFacingSeqinScheduleField;
            }
            set {
                if ((object.ReferenceEquals(this.FollowUserFacingSeqinScheduleField, value) != true)) {
                    this.FollowUserFacingSeqinScheduleField = value;
                    this.RaisePropertyChanged("FollowUserFacingSeqinSchedule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=44)]
        public string UCPOpenWFLAfterDealSave {
            get {
                return this.UCPOpenWFLAfterDealSaveField;
            }
            set {
                if ((object.ReferenceEquals(this.UCPOpenWFLAfterDealSaveField, value) != true)) {
                    this.UCPOpenWFLAfterDealSaveField = value;
                    this.RaisePropertyChanged("UCPOpenWFLAfterDealSave");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=45)]
        public string TM_AppUserName {
            get {
                return this.TM_AppUserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TM_AppUserNameField, value) != true)) {
                    this.TM_AppUserNameField = value;
                    this.RaisePropertyChanged("TM_AppUserName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=46)]
        public string ScheduleLogic {
            get {
                return this.ScheduleLogicField;
            }
            set {
                if ((object.ReferenceEquals(this.ScheduleLogicField, value) != true)) {
                    this.ScheduleLogicField = value;
                    this.RaisePropertyChanged("ScheduleLogic");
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

namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public partial class Mod_Schem_Template_StaticData {
        
        private string product_IdField;
        
        private string product_NameField;
        
        private string product_CodeField;
        
        private string pC_Misc1Field;
        
        private string scheme_AliasField;
        
        private string scheme_CodeField;
        
        private string scheme_NameField;
        
        private string strategy_PrefixField;
        
        private string misc5Field;
        
        private string template_IdField;
        
        private string template_CodeField;
        
        private string template_NameField;
        
        private string misc1Field;
        
        private string template_Asset_ClassField;
        
        private string price_Yield_Calc_YNField;
        
        private string pricelist_YNField;
        
        private string beneficiaryField;
        
        private string uCP_CollaterExposureField;
        
        private string layout_StyleField;
        
        private string layout_SizeField;
        
        private string hedging_TypeField;
        
        private string marketBuyField;
        
        private string marketSellField;
        
        private string clientBuyField;
        
        private string clientSellField;
        
        private string product_FinderYNField;
        
        private string marketLegField;
        
        private string clientLegField;
        
        private string client_OnlyField;
        
        private string max_Client_LegsField;
        
        private string showClientGridField;
        
        private string uCP_SchemaField;
        
        private string uCP_TableNameField;
        
        private string uCP_DbNameField;
        
        private string control_typeField;
        
        private string layoutSequenceField;
        
        private string tM_HideMarketLegField;
        
        private string dealEntryControlSequenceField;
        
        private string dealEntryControlsVisibilityField;
        
        private string basket_SizeField;
        
        private string blankNotionalYNField;
        
        private string saveChild_YNField;
        
        private string allowScheduleFireAndForgetField;
        
        private string followUserFacingSeqinScheduleField;
        
        private string uCPOpenWFLAfterDealSaveField;
        
        private string tM_AppUserNameField;
        
        private string scheduleLogicField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Id {
            get {
                return this.product_IdField;
            }
            set {
                this.product_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Name {
            get {
                return this.product_NameField;
            }
            set {
                this.product_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Code {
            get {
                return this.product_CodeField;
            }
            set {
                this.product_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PC_Misc1 {
            get {
                return this.pC_Misc1Field;
            }
            set {
                this.pC_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Scheme_Alias {
            get {
                return this.scheme_AliasField;
            }
            set {
                this.scheme_AliasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Scheme_Code {
            get {
                return this.scheme_CodeField;
            }
            set {
                this.scheme_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Scheme_Name {
            get {
                return this.scheme_NameField;
            }
            set {
                this.scheme_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Strategy_Prefix {
            get {
                return this.strategy_PrefixField;
            }
            set {
                this.strategy_PrefixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc5 {
            get {
                return this.misc5Field;
            }
            set {
                this.misc5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Id {
            get {
                return this.template_IdField;
            }
            set {
                this.template_IdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Code {
            get {
                return this.template_CodeField;
            }
            set {
                this.template_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Name {
            get {
                return this.template_NameField;
            }
            set {
                this.template_NameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc1 {
            get {
                return this.misc1Field;
            }
            set {
                this.misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Asset_Class {
            get {
                return this.template_Asset_ClassField;
            }
            set {
                this.template_Asset_ClassField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Price_Yield_Calc_YN {
            get {
                return this.price_Yield_Calc_YNField;
            }
            set {
                this.price_Yield_Calc_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Pricelist_YN {
            get {
                return this.pricelist_YNField;
            }
            set {
                this.pricelist_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Beneficiary {
            get {
                return this.beneficiaryField;
            }
            set {
                this.beneficiaryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_CollaterExposure {
            get {
                return this.uCP_CollaterExposureField;
            }
            set {
                this.uCP_CollaterExposureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Layout_Style {
            get {
                return this.layout_StyleField;
            }
            set {
                this.layout_StyleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Layout_Size {
            get {
                return this.layout_SizeField;
            }
            set {
                this.layout_SizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Hedging_Type {
            get {
                return this.hedging_TypeField;
            }
            set {
                this.hedging_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MarketBuy {
            get {
                return this.marketBuyField;
            }
            set {
                this.marketBuyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MarketSell {
            get {
                return this.marketSellField;
            }
            set {
                this.marketSellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientBuy {
            get {
                return this.clientBuyField;
            }
            set {
                this.clientBuyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientSell {
            get {
                return this.clientSellField;
            }
            set {
                this.clientSellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_FinderYN {
            get {
                return this.product_FinderYNField;
            }
            set {
                this.product_FinderYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MarketLeg {
            get {
                return this.marketLegField;
            }
            set {
                this.marketLegField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClientLeg {
            get {
                return this.clientLegField;
            }
            set {
                this.clientLegField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Client_Only {
            get {
                return this.client_OnlyField;
            }
            set {
                this.client_OnlyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Max_Client_Legs {
            get {
                return this.max_Client_LegsField;
            }
            set {
                this.max_Client_LegsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShowClientGrid {
            get {
                return this.showClientGridField;
            }
            set {
                this.showClientGridField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_Schema {
            get {
                return this.uCP_SchemaField;
            }
            set {
                this.uCP_SchemaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_TableName {
            get {
                return this.uCP_TableNameField;
            }
            set {
                this.uCP_TableNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCP_DbName {
            get {
                return this.uCP_DbNameField;
            }
            set {
                this.uCP_DbNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Control_type {
            get {
                return this.control_typeField;
            }
            set {
                this.control_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LayoutSequence {
            get {
                return this.layoutSequenceField;
            }
            set {
                this.layoutSequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TM_HideMarketLeg {
            get {
                return this.tM_HideMarketLegField;
            }
            set {
                this.tM_HideMarketLegField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DealEntryControlSequence {
            get {
                return this.dealEntryControlSequenceField;
            }
            set {
                this.dealEntryControlSequenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DealEntryControlsVisibility {
            get {
                return this.dealEntryControlsVisibilityField;
            }
            set {
                this.dealEntryControlsVisibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Basket_Size {
            get {
                return this.basket_SizeField;
            }
            set {
                this.basket_SizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BlankNotionalYN {
            get {
                return this.blankNotionalYNField;
            }
            set {
                this.blankNotionalYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SaveChild_YN {
            get {
                return this.saveChild_YNField;
            }
            set {
                this.saveChild_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AllowScheduleFireAndForget {
            get {
                return this.allowScheduleFireAndForgetField;
            }
            set {
                this.allowScheduleFireAndForgetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FollowUserFacingSeqinSchedule {
            get {
                return this.followUserFacingSeqinScheduleField;
            }
            set {
                this.followUserFacingSeqinScheduleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UCPOpenWFLAfterDealSave {
            get {
                return this.uCPOpenWFLAfterDealSaveField;
            }
            set {
                this.uCPOpenWFLAfterDealSaveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TM_AppUserName {
            get {
                return this.tM_AppUserNameField;
            }
            set {
                this.tM_AppUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ScheduleLogic {
            get {
                return this.scheduleLogicField;
            }
            set {
                this.scheduleLogicField = value;
            }
        }
    }
}

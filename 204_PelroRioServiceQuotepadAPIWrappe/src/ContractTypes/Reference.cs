namespace PelroRio.Service.QuotepadAPIWrapper.ContractTypes {
     [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class DealDetails {
        private int template_IDField;
        
        private string template_CodeField;
        
        private string nominal_AmtField;
        
        private double initial_NotionalField;
        
        private double current_NotionalField;
        
        private string no_Of_SharesField;
        
        private string hedging_TypeField;
        
        private string book_NameField;
        
        private string customer_NameField;
        
        private string created_ByField;
        
        private int customer_IdField;
        
        private string note_Deal_IdField;
        
        private int rO_IdField;
        
        private int parent_PO_IDField;
        
        private string customer_Cash_AC_NumberField;
        
        private string counterPartyNameField;
        
        private string deal_Customer_TypeField;
        
        private string link_NoField;
        
        private string bS_DirectionField;
        
        private string note_Product_NameField;
        
        private double fee1_AmtField;
        
        private string fee1_CcyField;
        
        private string initial_MR_PctField;
        
        private string solicited_YNField;
        
        private double customer_PriceField;
        
        private string bank_Cash_AC_NumberField;
        
        private double total_PremField;
        
        private string initial_MRField;
        
        private string assetField;
        
        private int rM_IDField;
        
        private string recepieFlagField;
        
        private int template_Sr_NoField;
        
        private string typeField;
        
        private string rmField;
        
        private string currencyField;
        
        private int entity_IDField;
        
        private string exchangeField;
        
        private string c_Fixing_FrequencyField;
        
        private string note_Master_IdField;
        
        private string c_Settlement_FrequencyField;
        
        private string coupon_FrequencyField;
        
        private string callable_FrequencyField;
        
        private string soft_TenorField;
        
        private string upfrontField;
        
        private string misc4Field;
        
        private System.DateTime trade_DateField;
        
        private System.DateTime value_DateField;
        
        private System.DateTime valuation_DateField;
        
        private System.DateTime maturity_DateField;
        
        private int subTemplate_IDField;
        
        private string rM_NameField;
        
        private float participation_RateField;
        
        private string iSINField;
        
        private string product_CatagoryField;
        
        private string note_Product_RatingField;
        
        private System.DateTime open_DateField;
        
        private System.DateTime close_DateField;
        
        private string option_cutField;
        
        private string cutOff_TimeField;
        
        private string note_Issuer_Date_OffsetField;
        
        private string strategy_CodeField;
        
        private double minimum_Investment_AmountField;
        
        private double minimum_Issue_SizeField;
        
        private double perUnit_Equivalent_AmountField;
        
        private string max_Orders_Per_ProductField;
        
        private float maximum_Issue_SizeField;
        
        private string remarksField;
        
        private double minimum_Tolerence_AmountField;
        
        private double maximum_Tolerence_AmountField;
        
        private string trigger_Amount_WarningField;
        
        private double ccy1_notionalField;
        
        private double ccy2_notionalField;
        
        private string ccy1Field;
        
        private string ccy2Field;
        
        private double tax_AmountField;
        
        private double note_Ccy_ProfitField;
        
        private string order_Entry_TypeField;
        
        private string product_NameField;
        
        private double dealer_PriceField;
        
        private string profit_Spread_PAField;
        
        private System.DateTime created_atField;
        
        private string nM_Watch_Level_MarketField;
        
        private string nM_Watch_Level_TargetField;
        
        private string collateralised_YNField;
        
        private string collateralised_ByField;
        
        private System.DateTime collateralised_AtField;
        
        private string deletion_ReasonField;
        
        private string restructured_YNField;
        
        private string template_InstanceField;
        
        private System.DateTime start_DateField;
        
        private string transferable_YN_FlagField;
        
        private int nD_PC_Product_IDField;
        
        private bool productModeField;
        
        private string deal_TypeField;
        
        private string parent_Deal_IDField;
        
        private string note_RefField;
        
        private string order_StatusField;
        
        private string reference_NumberField;
        
        private string verified_YNField;
        
        private string active_YNFlagField;
        
        private string bookIdField;
        
        /// <remarks/>
        public int Template_ID {
            get {
                return this.template_IDField;
            }
            set {
                this.template_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Code {
            get {
                return this.template_CodeField;
            }
            set {
                this.template_CodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Nominal_Amt {
            get {
                return this.nominal_AmtField;
            }
            set {
                this.nominal_AmtField = value;
            }
        }
        
        /// <remarks/>
        public double Initial_Notional {
            get {
                return this.initial_NotionalField;
            }
            set {
                this.initial_NotionalField = value;
            }
        }
        
        /// <remarks/>
        public double Current_Notional {
            get {
                return this.current_NotionalField;
            }
            set {
                this.current_NotionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string No_Of_Shares {
            get {
                return this.no_Of_SharesField;
            }
            set {
                this.no_Of_SharesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Hedging_Type {
            get {
                return this.hedging_TypeField;
            }
            set {
                this.hedging_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Book_Name {
            get {
                return this.book_NameField;
            }
            set {
                this.book_NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Customer_Name {
            get {
                return this.customer_NameField;
            }
            set {
                this.customer_NameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_By {
            get {
                return this.created_ByField;
            }
            set {
                this.created_ByField = value;
            }
        }
        
        /// <remarks/>
        public int Customer_Id {
            get {
                return this.customer_IdField;
            }
            set {
                this.customer_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Deal_Id {
            get {
                return this.note_Deal_IdField;
            }
            set {
                this.note_Deal_IdField = value;
            }
        }
        
        /// <remarks/>
        public int RO_Id {
            get {
                return this.rO_IdField;
            }
            set {
                this.rO_IdField = value;
            }
        }
        
        /// <remarks/>
        public int Parent_PO_ID {
            get {
                return this.parent_PO_IDField;
            }
            set {
                this.parent_PO_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Customer_Cash_AC_Number {
            get {
                return this.customer_Cash_AC_NumberField;
            }
            set {
                this.customer_Cash_AC_NumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CounterPartyName {
            get {
                return this.counterPartyNameField;
            }
            set {
                this.counterPartyNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Deal_Customer_Type {
            get {
                return this.deal_Customer_TypeField;
            }
            set {
                this.deal_Customer_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Link_No {
            get {
                return this.link_NoField;
            }
            set {
                this.link_NoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BS_Direction {
            get {
                return this.bS_DirectionField;
            }
            set {
                this.bS_DirectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Product_Name {
            get {
                return this.note_Product_NameField;
            }
            set {
                this.note_Product_NameField = value;
            }
        }
        
        /// <remarks/>
        public double Fee1_Amt {
            get {
                return this.fee1_AmtField;
            }
            set {
                this.fee1_AmtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Fee1_Ccy {
            get {
                return this.fee1_CcyField;
            }
            set {
                this.fee1_CcyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Initial_MR_Pct {
            get {
                return this.initial_MR_PctField;
            }
            set {
                this.initial_MR_PctField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Solicited_YN {
            get {
                return this.solicited_YNField;
            }
            set {
                this.solicited_YNField = value;
            }
        }
        
        /// <remarks/>
        public double Customer_Price {
            get {
                return this.customer_PriceField;
            }
            set {
                this.customer_PriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Bank_Cash_AC_Number {
            get {
                return this.bank_Cash_AC_NumberField;
            }
            set {
                this.bank_Cash_AC_NumberField = value;
            }
        }
        
        /// <remarks/>
        public double Total_Prem {
            get {
                return this.total_PremField;
            }
            set {
                this.total_PremField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Initial_MR {
            get {
                return this.initial_MRField;
            }
            set {
                this.initial_MRField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Asset {
            get {
                return this.assetField;
            }
            set {
                this.assetField = value;
            }
        }
        
        /// <remarks/>
        public int RM_ID {
            get {
                return this.rM_IDField;
            }
            set {
                this.rM_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RecepieFlag {
            get {
                return this.recepieFlagField;
            }
            set {
                this.recepieFlagField = value;
            }
        }
        
        /// <remarks/>
        public int Template_Sr_No {
            get {
                return this.template_Sr_NoField;
            }
            set {
                this.template_Sr_NoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM {
            get {
                return this.rmField;
            }
            set {
                this.rmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        /// <remarks/>
        public int Entity_ID {
            get {
                return this.entity_IDField;
            }
            set {
                this.entity_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string C_Fixing_Frequency {
            get {
                return this.c_Fixing_FrequencyField;
            }
            set {
                this.c_Fixing_FrequencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Master_Id {
            get {
                return this.note_Master_IdField;
            }
            set {
                this.note_Master_IdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string C_Settlement_Frequency {
            get {
                return this.c_Settlement_FrequencyField;
            }
            set {
                this.c_Settlement_FrequencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Coupon_Frequency {
            get {
                return this.coupon_FrequencyField;
            }
            set {
                this.coupon_FrequencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Callable_Frequency {
            get {
                return this.callable_FrequencyField;
            }
            set {
                this.callable_FrequencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Soft_Tenor {
            get {
                return this.soft_TenorField;
            }
            set {
                this.soft_TenorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Upfront {
            get {
                return this.upfrontField;
            }
            set {
                this.upfrontField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Misc4 {
            get {
                return this.misc4Field;
            }
            set {
                this.misc4Field = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Trade_Date {
            get {
                return this.trade_DateField;
            }
            set {
                this.trade_DateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Value_Date {
            get {
                return this.value_DateField;
            }
            set {
                this.value_DateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Valuation_Date {
            get {
                return this.valuation_DateField;
            }
            set {
                this.valuation_DateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Maturity_Date {
            get {
                return this.maturity_DateField;
            }
            set {
                this.maturity_DateField = value;
            }
        }
        
        /// <remarks/>
        public int SubTemplate_ID {
            get {
                return this.subTemplate_IDField;
            }
            set {
                this.subTemplate_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RM_Name {
            get {
                return this.rM_NameField;
            }
            set {
                this.rM_NameField = value;
            }
        }
        
        /// <remarks/>
        public float Participation_Rate {
            get {
                return this.participation_RateField;
            }
            set {
                this.participation_RateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ISIN {
            get {
                return this.iSINField;
            }
            set {
                this.iSINField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Catagory {
            get {
                return this.product_CatagoryField;
            }
            set {
                this.product_CatagoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Product_Rating {
            get {
                return this.note_Product_RatingField;
            }
            set {
                this.note_Product_RatingField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Open_Date {
            get {
                return this.open_DateField;
            }
            set {
                this.open_DateField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Close_Date {
            get {
                return this.close_DateField;
            }
            set {
                this.close_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Option_cut {
            get {
                return this.option_cutField;
            }
            set {
                this.option_cutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CutOff_Time {
            get {
                return this.cutOff_TimeField;
            }
            set {
                this.cutOff_TimeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Issuer_Date_Offset {
            get {
                return this.note_Issuer_Date_OffsetField;
            }
            set {
                this.note_Issuer_Date_OffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Strategy_Code {
            get {
                return this.strategy_CodeField;
            }
            set {
                this.strategy_CodeField = value;
            }
        }
        
        /// <remarks/>
        public double Minimum_Investment_Amount {
            get {
                return this.minimum_Investment_AmountField;
            }
            set {
                this.minimum_Investment_AmountField = value;
            }
        }
        
        /// <remarks/>
        public double Minimum_Issue_Size {
            get {
                return this.minimum_Issue_SizeField;
            }
            set {
                this.minimum_Issue_SizeField = value;
            }
        }
        
        /// <remarks/>
        public double PerUnit_Equivalent_Amount {
            get {
                return this.perUnit_Equivalent_AmountField;
            }
            set {
                this.perUnit_Equivalent_AmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Max_Orders_Per_Product {
            get {
                return this.max_Orders_Per_ProductField;
            }
            set {
                this.max_Orders_Per_ProductField = value;
            }
        }
        
        /// <remarks/>
        public float Maximum_Issue_Size {
            get {
                return this.maximum_Issue_SizeField;
            }
            set {
                this.maximum_Issue_SizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remarks {
            get {
                return this.remarksField;
            }
            set {
                this.remarksField = value;
            }
        }
        
        /// <remarks/>
        public double Minimum_Tolerence_Amount {
            get {
                return this.minimum_Tolerence_AmountField;
            }
            set {
                this.minimum_Tolerence_AmountField = value;
            }
        }
        
        /// <remarks/>
        public double Maximum_Tolerence_Amount {
            get {
                return this.maximum_Tolerence_AmountField;
            }
            set {
                this.maximum_Tolerence_AmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Trigger_Amount_Warning {
            get {
                return this.trigger_Amount_WarningField;
            }
            set {
                this.trigger_Amount_WarningField = value;
            }
        }
        
        /// <remarks/>
        public double ccy1_notional {
            get {
                return this.ccy1_notionalField;
            }
            set {
                this.ccy1_notionalField = value;
            }
        }
        
        /// <remarks/>
        public double Ccy2_notional {
            get {
                return this.ccy2_notionalField;
            }
            set {
                this.ccy2_notionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Ccy1 {
            get {
                return this.ccy1Field;
            }
            set {
                this.ccy1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Ccy2 {
            get {
                return this.ccy2Field;
            }
            set {
                this.ccy2Field = value;
            }
        }
        
        /// <remarks/>
        public double tax_Amount {
            get {
                return this.tax_AmountField;
            }
            set {
                this.tax_AmountField = value;
            }
        }
        
        /// <remarks/>
        public double Note_Ccy_Profit {
            get {
                return this.note_Ccy_ProfitField;
            }
            set {
                this.note_Ccy_ProfitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Entry_Type {
            get {
                return this.order_Entry_TypeField;
            }
            set {
                this.order_Entry_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Product_Name {
            get {
                return this.product_NameField;
            }
            set {
                this.product_NameField = value;
            }
        }
        
        /// <remarks/>
        public double Dealer_Price {
            get {
                return this.dealer_PriceField;
            }
            set {
                this.dealer_PriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Profit_Spread_PA {
            get {
                return this.profit_Spread_PAField;
            }
            set {
                this.profit_Spread_PAField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Created_at {
            get {
                return this.created_atField;
            }
            set {
                this.created_atField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NM_Watch_Level_Market {
            get {
                return this.nM_Watch_Level_MarketField;
            }
            set {
                this.nM_Watch_Level_MarketField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NM_Watch_Level_Target {
            get {
                return this.nM_Watch_Level_TargetField;
            }
            set {
                this.nM_Watch_Level_TargetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Collateralised_YN {
            get {
                return this.collateralised_YNField;
            }
            set {
                this.collateralised_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Collateralised_By {
            get {
                return this.collateralised_ByField;
            }
            set {
                this.collateralised_ByField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Collateralised_At {
            get {
                return this.collateralised_AtField;
            }
            set {
                this.collateralised_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Deletion_Reason {
            get {
                return this.deletion_ReasonField;
            }
            set {
                this.deletion_ReasonField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Restructured_YN {
            get {
                return this.restructured_YNField;
            }
            set {
                this.restructured_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Instance {
            get {
                return this.template_InstanceField;
            }
            set {
                this.template_InstanceField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Start_Date {
            get {
                return this.start_DateField;
            }
            set {
                this.start_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Transferable_YN_Flag {
            get {
                return this.transferable_YN_FlagField;
            }
            set {
                this.transferable_YN_FlagField = value;
            }
        }
        
        /// <remarks/>
        public int ND_PC_Product_ID {
            get {
                return this.nD_PC_Product_IDField;
            }
            set {
                this.nD_PC_Product_IDField = value;
            }
        }
        
        /// <remarks/>
        public bool ProductMode {
            get {
                return this.productModeField;
            }
            set {
                this.productModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Deal_Type {
            get {
                return this.deal_TypeField;
            }
            set {
                this.deal_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Parent_Deal_ID {
            get {
                return this.parent_Deal_IDField;
            }
            set {
                this.parent_Deal_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Note_Ref {
            get {
                return this.note_RefField;
            }
            set {
                this.note_RefField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Status {
            get {
                return this.order_StatusField;
            }
            set {
                this.order_StatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Reference_Number {
            get {
                return this.reference_NumberField;
            }
            set {
                this.reference_NumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Verified_YN {
            get {
                return this.verified_YNField;
            }
            set {
                this.verified_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Active_YNFlag {
            get {
                return this.active_YNFlagField;
            }
            set {
                this.active_YNFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BookId {
            get {
                return this.bookIdField;
            }
            set {
                this.bookIdField = value;
            }
        }
    }
    
    /// <remarks/>
     [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class SubTemplateData {
        
        private string tOM_Sub_Template_NameField;
        
        private int tOM_IDField;

        private bool tOM_IDFieldSpecified;
        
        private string tOM_Template_IDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TOM_Sub_Template_Name {
            get {
                return this.tOM_Sub_Template_NameField;
            }
            set {
                this.tOM_Sub_Template_NameField = value;
            }
        }
        
        /// <remarks/>
        public int TOM_ID {
            get {
                return this.tOM_IDField;
            }
            set {
                this.tOM_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TOM_IDSpecified {
            get {
                return this.tOM_IDFieldSpecified;
            }
            set {
                this.tOM_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TOM_Template_ID {
            get {
                return this.tOM_Template_IDField;
            }
            set {
                this.tOM_Template_IDField = value;
            }
        }
    }
    
    /// <remarks/>
     [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class BookData {
        
        private string bookNameField;
        
        private int bookIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BookName {
            get {
                return this.bookNameField;
            }
            set {
                this.bookNameField = value;
            }
        }
        
        /// <remarks/>
        public int BookId {
            get {
                return this.bookIdField;
            }
            set {
                this.bookIdField = value;
            }
        }
    }
    
    /// <remarks/>
     [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class RMDetails {
        
        private string codeField;
        
        private int idField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
    }
    
    /// <remarks/>
     [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class PushTokenResponse {
        
        private string messageField;
        
        private string queueNameField;
        
        private int queueIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QueueName {
            get {
                return this.queueNameField;
            }
            set {
                this.queueNameField = value;
            }
        }
        
        /// <remarks/>
        public int QueueId {
            get {
                return this.queueIdField;
            }
            set {
                this.queueIdField = value;
            }
        }
    }
    
    /// <remarks/>
     [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "17.8.3+195e7f5a3a8e51c37d83cd9e54cb99dc3fc69c22")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.UCPCTL", IsNullable=true)]
    public class PushTokenRequest {
        
        private string userIDField;
        
        private string noteDealIdField;
        
        private int noteMasterIDField;
        
        private int tokenIdField;
        
        private int queueIdField;
        
        private string remarkField;
        
        private string userGroupField;
        
        private int groupIDField;
        
        private string buttonNameField;
        
        private string buttonIDField;
        
        private string sPNameField;
        
        private int templateIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NoteDealId {
            get {
                return this.noteDealIdField;
            }
            set {
                this.noteDealIdField = value;
            }
        }
        
        /// <remarks/>
        public int NoteMasterID {
            get {
                return this.noteMasterIDField;
            }
            set {
                this.noteMasterIDField = value;
            }
        }
        
        /// <remarks/>
        public int TokenId {
            get {
                return this.tokenIdField;
            }
            set {
                this.tokenIdField = value;
            }
        }
        
        /// <remarks/>
        public int QueueId {
            get {
                return this.queueIdField;
            }
            set {
                this.queueIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Remark {
            get {
                return this.remarkField;
            }
            set {
                this.remarkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserGroup {
            get {
                return this.userGroupField;
            }
            set {
                this.userGroupField = value;
            }
        }
        
        /// <remarks/>
        public int GroupID {
            get {
                return this.groupIDField;
            }
            set {
                this.groupIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ButtonName {
            get {
                return this.buttonNameField;
            }
            set {
                this.buttonNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ButtonID {
            get {
                return this.buttonIDField;
            }
            set {
                this.buttonIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SPName {
            get {
                return this.sPNameField;
            }
            set {
                this.sPNameField = value;
            }
        }
        
        /// <remarks/>
        public int TemplateId {
            get {
                return this.templateIdField;
            }
            set {
                this.templateIdField = value;
            }
        }
    }
}

namespace PelroRio.Services.DCI.WR_DCDCALC {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class QuoteRequestDetails {
        
        private int rFQ_IDField;
        
        private string login_IDField;
        
        private string quoted_AtField;
        
        private string valid_TillField;
        
        private string saved_AtField;
        
        private string deposit_CcyField;
        
        private string alternate_CcyField;
        
        private string premium_CcyField;
        
        private string deal_PairField;
        
        private double spot_RateField;
        
        private double strike_RateField;
        
        private string input_TenureField;
        
        private string option_CutField;
        
        private string tradeDateField;
        
        private string spotDateField;
        
        private string option_Expiry_DateField;
        
        private string deposit_Start_DateField;
        
        private string deposit_End_DateField;
        
        private int deposit_DaysField;
        
        private int option_DaysField;
        
        private string value_Days_TypeField;
        
        private string option_ClassField;
        
        private string option_StyleField;
        
        private string deal_DirField;
        
        private double input_PrincipalField;
        
        private double depo_IRField;
        
        private double alt_IRField;
        
        private double depo_IR_NRField;
        
        private double alt_IR_NRField;
        
        private double swap_PointsField;
        
        private double forward_RateField;
        
        private double breakEvenRateField;
        
        private double volatilityField;
        
        private double volatility_NRField;
        
        private double premiumField;
        
        private double premium_NRField;
        
        private double totalPremiumField;
        
        private double premiumPerAnnumField;
        
        private string premiumBasedOnField;
        
        private double customerYieldField;
        
        private double customerYield_NRField;
        
        private double totalYieldField;
        
        private double totalYield_NRField;
        
        private double board_RateField;
        
        private double rMSpreadField;
        
        private double rMSpread_ResidualField;
        
        private double mMSpreadField;
        
        private double optionSpreadField;
        
        private double deltaField;
        
        private double vegaField;
        
        private double gammaField;
        
        private double rhoField;
        
        private double thetaField;
        
        private double tax_RateField;
        
        private string optionUpperBarrierField;
        
        private string optionLowerBarrierField;
        
        private string principalProtectedYNField;
        
        private double principal_Protection_PctField;
        
        private double principal_Protection_CostField;
        
        private double principal_Protection_Cost_AmtField;
        
        private double pPFarStrikeField;
        
        private double pPFarStrike_NRField;
        
        private double premiumFarStrikeField;
        
        private double premiumStrikeField;
        
        private double premiumReceivable_FSField;
        
        private double depoInterestAmtField;
        
        private double depoInterestAmt_NRField;
        
        private double depoInterestAmt_AfterTax_NRField;
        
        private double altInterestAmtField;
        
        private double altInterestAmt_NRField;
        
        private double altInterestAmt_AfterTax_NRField;
        
        private double ordinaryInterestAmtField;
        
        private double ordinaryInterestAmt_NRField;
        
        private double altOrdinaryInterestAmtField;
        
        private double premiumPayableField;
        
        private double premiumReceivableField;
        
        private double depoMarginAmtField;
        
        private double depoMarginAmt_NRField;
        
        private double repayment1_AmtField;
        
        private double repayment2_AmtField;
        
        private double repayment1_Amt_NRField;
        
        private double notionalAmtAltField;
        
        private double tax_AmtField;
        
        private double delta_AmtField;
        
        private double baseCcyMarginAmtField;
        
        private double depoPremiumSpreadAmtField;
        
        private string depoBaseCcyGoodOrderYNField;
        
        private double depoBaseGoodOrderRateField;
        
        private string goodOrderYNField;
        
        private string goodOrderLabelField;
        
        private string goodOrder_Ccy1Field;
        
        private string goodOrder_Ccy2Field;
        
        private string underlyingPairField;
        
        private int depoYearBasisField;
        
        private int altYearBasisField;
        
        private string remark_TxtField;
        
        private int product_IdField;
        
        private string entity_NameField;
        
        private int entity_IDField;
        
        private int price_Provider_IDField;
        
        private string externalTradeIdField;
        
        private string pricing_ResponseField;
        
        private string book_NameField;
        
        private int book_IDField;
        
        private string dealer_NameField;
        
        private int dealer_IDField;
        
        private string rM_NameField;
        
        private int rM_IDField;
        
        private string customer_NameField;
        
        private int customer_IDField;
        
        private string pI_Type1Field;
        
        private string pI_Account1Field;
        
        private string pI_Type2Field;
        
        private string pI_Account2Field;
        
        private string pI_Type3Field;
        
        private string pI_Account3Field;
        
        private string pI_Type4Field;
        
        private string pI_Account4Field;
        
        private string pI_Type5Field;
        
        private string pI_Account5Field;
        
        private string target_Solve_FieldField;
        
        private string user_ActionField;
        
        private string user_PromptField;
        
        private string record_StatusField;
        
        private string acknowledged_ByField;
        
        private string acknowledged_AtField;
        
        private string authorised_ByField;
        
        private string authorised_AtField;
        
        private string rFQ_Misc1Field;
        
        private string rFQ_Misc2Field;
        
        private string rFQ_Misc3Field;
        
        private string rFQ_Misc4Field;
        
        private string rFQ_Misc5Field;
        
        private string dealNumField;
        
        private string aPIRequestIDField;
        
        private string barrierTypeField;
        
        private string barrierShortCodeField;
        
        private string exotic_DigitalRiskYNField;
        
        private string exotic_Original_DigitalRiskYNField;
        
        private double exotic_PremSpread_In_VolField;
        
        private double exotic_Spread_MultiplerField;
        
        private double exotic_Fixed_PremSpreadField;
        
        private double exotic_Stealth_FactorField;
        
        private double exotic_Stealth_ChargeField;
        
        private double exotic_Fixed_Stealth_ChargeField;
        
        private string fX_Deal_TypeField;
        
        public int RFQ_ID {
            get {
                return this.rFQ_IDField;
            }
            set {
                this.rFQ_IDField = value;
            }
        }
        
        public string Login_ID {
            get {
                return this.login_IDField;
            }
            set {
                this.login_IDField = value;
            }
        }
        
        public string Quoted_At {
            get {
                return this.quoted_AtField;
            }
            set {
                this.quoted_AtField = value;
            }
        }
        
        public string Valid_Till {
            get {
                return this.valid_TillField;
            }
            set {
                this.valid_TillField = value;
            }
        }
        
        public string Saved_At {
            get {
                return this.saved_AtField;
            }
            set {
                this.saved_AtField = value;
            }
        }
        
        public string Deposit_Ccy {
            get {
                return this.deposit_CcyField;
            }
            set {
                this.deposit_CcyField = value;
            }
        }
        
        public string Alternate_Ccy {
            get {
                return this.alternate_CcyField;
            }
            set {
                this.alternate_CcyField = value;
            }
        }
        
        public string Premium_Ccy {
            get {
                return this.premium_CcyField;
            }
            set {
                this.premium_CcyField = value;
            }
        }
        
        public string Deal_Pair {
            get {
                return this.deal_PairField;
            }
            set {
                this.deal_PairField = value;
            }
        }
        
        public double Spot_Rate {
            get {
                return this.spot_RateField;
            }
            set {
                this.spot_RateField = value;
            }
        }
        
        public double Strike_Rate {
            get {
                return this.strike_RateField;
            }
            set {
                this.strike_RateField = value;
            }
        }
        
        public string Input_Tenure {
            get {
                return this.input_TenureField;
            }
            set {
                this.input_TenureField = value;
            }
        }
        
        public string Option_Cut {
            get {
                return this.option_CutField;
            }
            set {
                this.option_CutField = value;
            }
        }
        
        public string TradeDate {
            get {
                return this.tradeDateField;
            }
            set {
                this.tradeDateField = value;
            }
        }
        
        public string SpotDate {
            get {
                return this.spotDateField;
            }
            set {
                this.spotDateField = value;
            }
        }
        
        public string Option_Expiry_Date {
            get {
                return this.option_Expiry_DateField;
            }
            set {
                this.option_Expiry_DateField = value;
            }
        }
        
        public string Deposit_Start_Date {
            get {
                return this.deposit_Start_DateField;
            }
            set {
                this.deposit_Start_DateField = value;
            }
        }
        
        public string Deposit_End_Date {
            get {
                return this.deposit_End_DateField;
            }
            set {
                this.deposit_End_DateField = value;
            }
        }
        
        public int Deposit_Days {
            get {
                return this.deposit_DaysField;
            }
            set {
                this.deposit_DaysField = value;
            }
        }
        
        public int Option_Days {
            get {
                return this.option_DaysField;
            }
            set {
                this.option_DaysField = value;
            }
        }
        
        public string Value_Days_Type {
            get {
                return this.value_Days_TypeField;
            }
            set {
                this.value_Days_TypeField = value;
            }
        }
        
        public string Option_Class {
            get {
                return this.option_ClassField;
            }
            set {
                this.option_ClassField = value;
            }
        }
        
        public string Option_Style {
            get {
                return this.option_StyleField;
            }
            set {
                this.option_StyleField = value;
            }
        }
        
        public string Deal_Dir {
            get {
                return this.deal_DirField;
            }
            set {
                this.deal_DirField = value;
            }
        }
        
        public double Input_Principal {
            get {
                return this.input_PrincipalField;
            }
            set {
                this.input_PrincipalField = value;
            }
        }
        
        public double Depo_IR {
            get {
                return this.depo_IRField;
            }
            set {
                this.depo_IRField = value;
            }
        }
        
        public double Alt_IR {
            get {
                return this.alt_IRField;
            }
            set {
                this.alt_IRField = value;
            }
        }
        
        public double Depo_IR_NR {
            get {
                return this.depo_IR_NRField;
            }
            set {
                this.depo_IR_NRField = value;
            }
        }
        
        public double Alt_IR_NR {
            get {
                return this.alt_IR_NRField;
            }
            set {
                this.alt_IR_NRField = value;
            }
        }
        
        public double Swap_Points {
            get {
                return this.swap_PointsField;
            }
            set {
                this.swap_PointsField = value;
            }
        }
        
        public double Forward_Rate {
            get {
                return this.forward_RateField;
            }
            set {
                this.forward_RateField = value;
            }
        }
        
        public double BreakEvenRate {
            get {
                return this.breakEvenRateField;
            }
            set {
                this.breakEvenRateField = value;
            }
        }
        
        public double Volatility {
            get {
                return this.volatilityField;
            }
            set {
                this.volatilityField = value;
            }
        }
        
        public double Volatility_NR {
            get {
                return this.volatility_NRField;
            }
            set {
                this.volatility_NRField = value;
            }
        }
        
        public double Premium {
            get {
                return this.premiumField;
            }
            set {
                this.premiumField = value;
            }
        }
        
        public double Premium_NR {
            get {
                return this.premium_NRField;
            }
            set {
                this.premium_NRField = value;
            }
        }
        
        public double TotalPremium {
            get {
                return this.totalPremiumField;
            }
            set {
                this.totalPremiumField = value;
            }
        }
        
        public double PremiumPerAnnum {
            get {
                return this.premiumPerAnnumField;
            }
            set {
                this.premiumPerAnnumField = value;
            }
        }
        
        public string PremiumBasedOn {
            get {
                return this.premiumBasedOnField;
            }
            set {
                this.premiumBasedOnField = value;
            }
        }
        
        public double CustomerYield {
            get {
                return this.customerYieldField;
            }
            set {
                this.customerYieldField = value;
            }
        }
        
        public double CustomerYield_NR {
            get {
                return this.customerYield_NRField;
            }
            set {
                this.customerYield_NRField = value;
            }
        }
        
        public double TotalYield {
            get {
                return this.totalYieldField;
            }
            set {
                this.totalYieldField = value;
            }
        }
        
        public double TotalYield_NR {
            get {
                return this.totalYield_NRField;
            }
            set {
                this.totalYield_NRField = value;
            }
        }
        
        public double Board_Rate {
            get {
                return this.board_RateField;
            }
            set {
                this.board_RateField = value;
            }
        }
        
        public double RMSpread {
            get {
                return this.rMSpreadField;
            }
            set {
                this.rMSpreadField = value;
            }
        }
        
        public double RMSpread_Residual {
            get {
                return this.rMSpread_ResidualField;
            }
            set {
                this.rMSpread_ResidualField = value;
            }
        }
        
        public double MMSpread {
            get {
                return this.mMSpreadField;
            }
            set {
                this.mMSpreadField = value;
            }
        }
        
        public double OptionSpread {
            get {
                return this.optionSpreadField;
            }
            set {
                this.optionSpreadField = value;
            }
        }
        
        public double Delta {
            get {
                return this.deltaField;
            }
            set {
                this.deltaField = value;
            }
        }
        
        public double Vega {
            get {
                return this.vegaField;
            }
            set {
                this.vegaField = value;
            }
        }
        
        public double Gamma {
            get {
                return this.gammaField;
            }
            set {
                this.gammaField = value;
            }
        }
        
        public double Rho {
            get {
                return this.rhoField;
            }
            set {
                this.rhoField = value;
            }
        }
        
        public double Theta {
            get {
                return this.thetaField;
            }
            set {
                this.thetaField = value;
            }
        }
        
        public double Tax_Rate {
            get {
                return this.tax_RateField;
            }
            set {
                this.tax_RateField = value;
            }
        }
        
        public string OptionUpperBarrier {
            get {
                return this.optionUpperBarrierField;
            }
            set {
                this.optionUpperBarrierField = value;
            }
        }
        
        public string OptionLowerBarrier {
            get {
                return this.optionLowerBarrierField;
            }
            set {
                this.optionLowerBarrierField = value;
            }
        }
        
        public string PrincipalProtectedYN {
            get {
                return this.principalProtectedYNField;
            }
            set {
                this.principalProtectedYNField = value;
            }
        }
        
        public double Principal_Protection_Pct {
            get {
                return this.principal_Protection_PctField;
            }
            set {
                this.principal_Protection_PctField = value;
            }
        }
        
        public double Principal_Protection_Cost {
            get {
                return this.principal_Protection_CostField;
            }
            set {
                this.principal_Protection_CostField = value;
            }
        }
        
        public double Principal_Protection_Cost_Amt {
            get {
                return this.principal_Protection_Cost_AmtField;
            }
            set {
                this.principal_Protection_Cost_AmtField = value;
            }
        }
        
        public double PPFarStrike {
            get {
                return this.pPFarStrikeField;
            }
            set {
                this.pPFarStrikeField = value;
            }
        }
        
        public double PPFarStrike_NR {
            get {
                return this.pPFarStrike_NRField;
            }
            set {
                this.pPFarStrike_NRField = value;
            }
        }
        
        public double PremiumFarStrike {
            get {
                return this.premiumFarStrikeField;
            }
            set {
                this.premiumFarStrikeField = value;
            }
        }
        
        public double PremiumStrike {
            get {
                return this.premiumStrikeField;
            }
            set {
                this.premiumStrikeField = value;
            }
        }
        
        public double PremiumReceivable_FS {
            get {
                return this.premiumReceivable_FSField;
            }
            set {
                this.premiumReceivable_FSField = value;
            }
        }
        
        public double DepoInterestAmt {
            get {
                return this.depoInterestAmtField;
            }
            set {
                this.depoInterestAmtField = value;
            }
        }
        
        public double DepoInterestAmt_NR {
            get {
                return this.depoInterestAmt_NRField;
            }
            set {
                this.depoInterestAmt_NRField = value;
            }
        }
        
        public double DepoInterestAmt_AfterTax_NR {
            get {
                return this.depoInterestAmt_AfterTax_NRField;
            }
            set {
                this.depoInterestAmt_AfterTax_NRField = value;
            }
        }
        
        public double AltInterestAmt {
            get {
                return this.altInterestAmtField;
            }
            set {
                this.altInterestAmtField = value;
            }
        }
        
        public double AltInterestAmt_NR {
            get {
                return this.altInterestAmt_NRField;
            }
            set {
                this.altInterestAmt_NRField = value;
            }
        }
        
        public double AltInterestAmt_AfterTax_NR {
            get {
                return this.altInterestAmt_AfterTax_NRField;
            }
            set {
                this.altInterestAmt_AfterTax_NRField = value;
            }
        }
        
        public double OrdinaryInterestAmt {
            get {
                return this.ordinaryInterestAmtField;
            }
            set {
                this.ordinaryInterestAmtField = value;
            }
        }
        
        public double OrdinaryInterestAmt_NR {
            get {
                return this.ordinaryInterestAmt_NRField;
            }
            set {
                this.ordinaryInterestAmt_NRField = value;
            }
        }
        
        public double AltOrdinaryInterestAmt {
            get {
                return this.altOrdinaryInterestAmtField;
            }
            set {
                this.altOrdinaryInterestAmtField = value;
            }
        }
        
        public double PremiumPayable {
            get {
                return this.premiumPayableField;
            }
            set {
                this.premiumPayableField = value;
            }
        }
        
        public double PremiumReceivable {
            get {
                return this.premiumReceivableField;
            }
            set {
                this.premiumReceivableField = value;
            }
        }
        
        public double DepoMarginAmt {
            get {
                return this.depoMarginAmtField;
            }
            set {
                this.depoMarginAmtField = value;
            }
        }
        
        public double DepoMarginAmt_NR {
            get {
                return this.depoMarginAmt_NRField;
            }
            set {
                this.depoMarginAmt_NRField = value;
            }
        }
        
        public double Repayment1_Amt {
            get {
                return this.repayment1_AmtField;
            }
            set {
                this.repayment1_AmtField = value;
            }
        }
        
        public double Repayment2_Amt {
            get {
                return this.repayment2_AmtField;
            }
            set {
                this.repayment2_AmtField = value;
            }
        }
        
        public double Repayment1_Amt_NR {
            get {
                return this.repayment1_Amt_NRField;
            }
            set {
                this.repayment1_Amt_NRField = value;
            }
        }
        
        public double NotionalAmtAlt {
            get {
                return this.notionalAmtAltField;
            }
            set {
                this.notionalAmtAltField = value;
            }
        }
        
        public double Tax_Amt {
            get {
                return this.tax_AmtField;
            }
            set {
                this.tax_AmtField = value;
            }
        }
        
        public double Delta_Amt {
            get {
                return this.delta_AmtField;
            }
            set {
                this.delta_AmtField = value;
            }
        }
        
        public double BaseCcyMarginAmt {
            get {
                return this.baseCcyMarginAmtField;
            }
            set {
                this.baseCcyMarginAmtField = value;
            }
        }
        
        public double DepoPremiumSpreadAmt {
            get {
                return this.depoPremiumSpreadAmtField;
            }
            set {
                this.depoPremiumSpreadAmtField = value;
            }
        }
        
        public string DepoBaseCcyGoodOrderYN {
            get {
                return this.depoBaseCcyGoodOrderYNField;
            }
            set {
                this.depoBaseCcyGoodOrderYNField = value;
            }
        }
        
        public double DepoBaseGoodOrderRate {
            get {
                return this.depoBaseGoodOrderRateField;
            }
            set {
                this.depoBaseGoodOrderRateField = value;
            }
        }
        
        public string GoodOrderYN {
            get {
                return this.goodOrderYNField;
            }
            set {
                this.goodOrderYNField = value;
            }
        }
        
        public string GoodOrderLabel {
            get {
                return this.goodOrderLabelField;
            }
            set {
                this.goodOrderLabelField = value;
            }
        }
        
        public string GoodOrder_Ccy1 {
            get {
                return this.goodOrder_Ccy1Field;
            }
            set {
                this.goodOrder_Ccy1Field = value;
            }
        }
        
        public string GoodOrder_Ccy2 {
            get {
                return this.goodOrder_Ccy2Field;
            }
            set {
                this.goodOrder_Ccy2Field = value;
            }
        }
        
        public string UnderlyingPair {
            get {
                return this.underlyingPairField;
            }
            set {
                this.underlyingPairField = value;
            }
        }
        
        public int DepoYearBasis {
            get {
                return this.depoYearBasisField;
            }
            set {
                this.depoYearBasisField = value;
            }
        }
        
        public int AltYearBasis {
            get {
                return this.altYearBasisField;
            }
            set {
                this.altYearBasisField = value;
            }
        }
        
        public string Remark_Txt {
            get {
                return this.remark_TxtField;
            }
            set {
                this.remark_TxtField = value;
            }
        }
        
        public int Product_Id {
            get {
                return this.product_IdField;
            }
            set {
                this.product_IdField = value;
            }
        }
        
        public string Entity_Name {
            get {
                return this.entity_NameField;
            }
            set {
                this.entity_NameField = value;
            }
        }
        
        public int Entity_ID {
            get {
                return this.entity_IDField;
            }
            set {
                this.entity_IDField = value;
            }
        }
        
        public int Price_Provider_ID {
            get {
                return this.price_Provider_IDField;
            }
            set {
                this.price_Provider_IDField = value;
            }
        }
        
        public string ExternalTradeId {
            get {
                return this.externalTradeIdField;
            }
            set {
                this.externalTradeIdField = value;
            }
        }
        
        public string Pricing_Response {
            get {
                return this.pricing_ResponseField;
            }
            set {
                this.pricing_ResponseField = value;
            }
        }
        
        public string Book_Name {
            get {
                return this.book_NameField;
            }
            set {
                this.book_NameField = value;
            }
        }
        
        public int Book_ID {
            get {
                return this.book_IDField;
            }
            set {
                this.book_IDField = value;
            }
        }
        
        public string Dealer_Name {
            get {
                return this.dealer_NameField;
            }
            set {
                this.dealer_NameField = value;
            }
        }
        
        public int Dealer_ID {
            get {
                return this.dealer_IDField;
            }
            set {
                this.dealer_IDField = value;
            }
        }
        
        public string RM_Name {
            get {
                return this.rM_NameField;
            }
            set {
                this.rM_NameField = value;
            }
        }
        
        public int RM_ID {
            get {
                return this.rM_IDField;
            }
            set {
                this.rM_IDField = value;
            }
        }
        
        public string Customer_Name {
            get {
                return this.customer_NameField;
            }
            set {
                this.customer_NameField = value;
            }
        }
        
        public int Customer_ID {
            get {
                return this.customer_IDField;
            }
            set {
                this.customer_IDField = value;
            }
        }
        
        public string PI_Type1 {
            get {
                return this.pI_Type1Field;
            }
            set {
                this.pI_Type1Field = value;
            }
        }
        
        public string PI_Account1 {
            get {
                return this.pI_Account1Field;
            }
            set {
                this.pI_Account1Field = value;
            }
        }
        
        public string PI_Type2 {
            get {
                return this.pI_Type2Field;
            }
            set {
                this.pI_Type2Field = value;
            }
        }
        
        public string PI_Account2 {
            get {
                return this.pI_Account2Field;
            }
            set {
                this.pI_Account2Field = value;
            }
        }
        
        public string PI_Type3 {
            get {
                return this.pI_Type3Field;
            }
            set {
                this.pI_Type3Field = value;
            }
        }
        
        public string PI_Account3 {
            get {
                return this.pI_Account3Field;
            }
            set {
                this.pI_Account3Field = value;
            }
        }
        
        public string PI_Type4 {
            get {
                return this.pI_Type4Field;
            }
            set {
                this.pI_Type4Field = value;
            }
        }
        
        public string PI_Account4 {
            get {
                return this.pI_Account4Field;
            }
            set {
                this.pI_Account4Field = value;
            }
        }
        
        public string PI_Type5 {
            get {
                return this.pI_Type5Field;
            }
            set {
                this.pI_Type5Field = value;
            }
        }
        
        public string PI_Account5 {
            get {
                return this.pI_Account5Field;
            }
            set {
                this.pI_Account5Field = value;
            }
        }
        
        public string Target_Solve_Field {
            get {
                return this.target_Solve_FieldField;
            }
            set {
                this.target_Solve_FieldField = value;
            }
        }
        
        public string User_Action {
            get {
                return this.user_ActionField;
            }
            set {
                this.user_ActionField = value;
            }
        }
        
        public string User_Prompt {
            get {
                return this.user_PromptField;
            }
            set {
                this.user_PromptField = value;
            }
        }
        
        public string Record_Status {
            get {
                return this.record_StatusField;
            }
            set {
                this.record_StatusField = value;
            }
        }
        
        public string Acknowledged_By {
            get {
                return this.acknowledged_ByField;
            }
            set {
                this.acknowledged_ByField = value;
            }
        }
        
        public string Acknowledged_At {
            get {
                return this.acknowledged_AtField;
            }
            set {
                this.acknowledged_AtField = value;
            }
        }
        
        public string Authorised_By {
            get {
                return this.authorised_ByField;
            }
            set {
                this.authorised_ByField = value;
            }
        }
        
        public string Authorised_At {
            get {
                return this.authorised_AtField;
            }
            set {
                this.authorised_AtField = value;
            }
        }
        
        public string RFQ_Misc1 {
            get {
                return this.rFQ_Misc1Field;
            }
            set {
                this.rFQ_Misc1Field = value;
            }
        }
        
        public string RFQ_Misc2 {
            get {
                return this.rFQ_Misc2Field;
            }
            set {
                this.rFQ_Misc2Field = value;
            }
        }
        
        public string RFQ_Misc3 {
            get {
                return this.rFQ_Misc3Field;
            }
            set {
                this.rFQ_Misc3Field = value;
            }
        }
        
        public string RFQ_Misc4 {
            get {
                return this.rFQ_Misc4Field;
            }
            set {
                this.rFQ_Misc4Field = value;
            }
        }
        
        public string RFQ_Misc5 {
            get {
                return this.rFQ_Misc5Field;
            }
            set {
                this.rFQ_Misc5Field = value;
            }
        }
        
        public string DealNum {
            get {
                return this.dealNumField;
            }
            set {
                this.dealNumField = value;
            }
        }
        
        public string APIRequestID {
            get {
                return this.aPIRequestIDField;
            }
            set {
                this.aPIRequestIDField = value;
            }
        }
        
        public string BarrierType {
            get {
                return this.barrierTypeField;
            }
            set {
                this.barrierTypeField = value;
            }
        }
        
        public string BarrierShortCode {
            get {
                return this.barrierShortCodeField;
            }
            set {
                this.barrierShortCodeField = value;
            }
        }
        
        public string Exotic_DigitalRiskYN {
            get {
                return this.exotic_DigitalRiskYNField;
            }
            set {
                this.exotic_DigitalRiskYNField = value;
            }
        }
        
        public string Exotic_Original_DigitalRiskYN {
            get {
                return this.exotic_Original_DigitalRiskYNField;
            }
            set {
                this.exotic_Original_DigitalRiskYNField = value;
            }
        }
        
        public double Exotic_PremSpread_In_Vol {
            get {
                return this.exotic_PremSpread_In_VolField;
            }
            set {
                this.exotic_PremSpread_In_VolField = value;
            }
        }
        
        public double Exotic_Spread_Multipler {
            get {
                return this.exotic_Spread_MultiplerField;
            }
            set {
                this.exotic_Spread_MultiplerField = value;
            }
        }
        
        public double Exotic_Fixed_PremSpread {
            get {
                return this.exotic_Fixed_PremSpreadField;
            }
            set {
                this.exotic_Fixed_PremSpreadField = value;
            }
        }
        
        public double Exotic_Stealth_Factor {
            get {
                return this.exotic_Stealth_FactorField;
            }
            set {
                this.exotic_Stealth_FactorField = value;
            }
        }
        
        public double Exotic_Stealth_Charge {
            get {
                return this.exotic_Stealth_ChargeField;
            }
            set {
                this.exotic_Stealth_ChargeField = value;
            }
        }
        
        public double Exotic_Fixed_Stealth_Charge {
            get {
                return this.exotic_Fixed_Stealth_ChargeField;
            }
            set {
                this.exotic_Fixed_Stealth_ChargeField = value;
            }
        }
        
        public string FX_Deal_Type {
            get {
                return this.fX_Deal_TypeField;
            }
            set {
                this.fX_Deal_TypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetVolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetVolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public double oVol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[1]));
            }
        }
        
        public double oIR1 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[2]));
            }
        }
        
        public double oIR2 {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[3]));
            }
        }
        
        public double Rawdelta {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[4]));
            }
        }
        
        public string ErrorCode {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[5]));
            }
        }
        
        public string ErrorMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[6]));
            }
        }
        
        public double Bidvol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[7]));
            }
        }
        
        public double Askvol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((double)(this.results[8]));
            }
        }
    }
}

namespace PelroRio.Services.DCI.WR_MARKET {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class QECapture {
        
        private string transactionDateField;
        
        private string transactionTimeField;
        
        private string transactionDescriptionField;
        
        private string dealNumField;
        
        private double avlbPremAmtField;
        
        private string depCcyField;
        
        private string altCcyField;
        
        private string currencyPairMnemonicField;
        
        private string deleteflagField;
        
        private double emailCounterField;
        
        private double strikeField;
        
        private double spotField;
        
        private double volatilityField;
        
        private double intRate1Field;
        
        private double intRate2Field;
        
        private string quickMatField;
        
        private double valueDaysField;
        
        private string valueDateField;
        
        private double spotDaysField;
        
        private string spotDateField;
        
        private double fixingDaysField;
        
        private string fixingDateField;
        
        private double tenorField;
        
        private string matDateField;
        
        private double calcEYieldField;
        
        private double custEYieldField;
        
        private double lowerBarrierField;
        
        private double upperBarrierField;
        
        private string lowerTrigKnockField;
        
        private string upperTrigKnockField;
        
        private string barrierCrossDateField;
        
        private string ctptCodeField;
        
        private string ctptNameField;
        
        private string customerAddressField;
        
        private string customerContactPersonField;
        
        private string customerTelephoneField;
        
        private string customerFaxField;
        
        private string customerEmailIdField;
        
        private string customerConfoFmtField;
        
        private string callPutField;
        
        private string ccyAssetField;
        
        private double notionalField;
        
        private double yearBasisField;
        
        private double mMSprdPctField;
        
        private double mMSprdAmtField;
        
        private double optionSprdPctField;
        
        private double optionSprdAmtField;
        
        private double salesSprdPctField;
        
        private double salesSprdAmtField;
        
        private double mktPremField;
        
        private double annualPremiumField;
        
        private double totalPremiumField;
        
        private double protectionField;
        
        private double payoutField;
        
        private double repaymentMax1Field;
        
        private double repaymentMin2Field;
        
        private double mktYieldField;
        
        private double minYieldField;
        
        private string bestQuotedYldField;
        
        private string bookField;
        
        private string dealerField;
        
        private string brokerField;
        
        private double brokerFeeField;
        
        private string pIType1Field;
        
        private string pIAccount1Field;
        
        private string pIType2Field;
        
        private string pIAccount2Field;
        
        private string pIType3Field;
        
        private string pIAccount3Field;
        
        private string pIType4Field;
        
        private string pIAccount4Field;
        
        private string remarksField;
        
        private string originalSpotRateField;
        
        private string originalDeltaField;
        
        private string enteredDeltaField;
        
        private string originalMktPremiumField;
        
        private string originalPremSpreadField;
        
        private string originalMktYieldField;
        
        private string originalMMSpreadField;
        
        private string originalSalesSpreadField;
        
        private string originalVolField;
        
        private string originalMktYieldCcy2Field;
        
        private string productTypeField;
        
        private string optionNotionalBasisField;
        
        private double optionNotionalPercentField;
        
        private double residualAtMatField;
        
        private double fullRepaymentField;
        
        private double interestAtMatField;
        
        private double dailyAccrualField;
        
        private double notionalCcy2Field;
        
        private double mMInterestAmount1Field;
        
        private double mMInterestAmount2Field;
        
        private double optionPremiumAmount1Field;
        
        private double optionPremiumAmount2Field;
        
        private double totalMarginAmountField;
        
        private double residualNotionalField;
        
        private double taxAmountField;
        
        private string underlyingPairField;
        
        private string underlyingTextField;
        
        private string optionBuySellField;
        
        private string optionStyleField;
        
        private string optionTypeField;
        
        private string optionTypeTextField;
        
        private string reference_NumberField;
        
        private string parent_Deal_NumField;
        
        private string child_Deal_NumField;
        
        private string customer_TypeField;
        
        private string contracted_PersonField;
        
        private string contracted_Tel_NumField;
        
        private string authoriser_IDField;
        
        private string authoriser_NameField;
        
        private string confirmation_YN_FlagField;
        
        private string profit_CentreField;
        
        private string business_UnitField;
        
        private string authorised_FlagField;
        
        private string sTP_FlagField;
        
        private string first_Deal_FlagField;
        
        private string discounted_YN_FlagField;
        
        private string deal_DirectionField;
        
        private string matured_FlagField;
        
        private string reversed_FlagField;
        
        private string reinvested_FlagField;
        
        private string completed_FlagField;
        
        private string converted_FlagField;
        
        private string goodOrderYNField;
        
        private string goodOrderLabelField;
        
        private double goodOrderSpotRateField;
        
        private double goodOrderStrikeRateField;
        
        private string goodOrderCcy1Field;
        
        private string goodOrderCcy2Field;
        
        private string goodOrderInfoField;
        
        private string extKey_MM_WithCustomerField;
        
        private string extKey_OPT_WithCustomerField;
        
        private string extKey_MM_WithInternalField;
        
        private string extKey_PREM_WithInternalField;
        
        private string extKey_OPT_WithInternalField;
        
        private string extKey_RCF_WithCustomerField;
        
        private string extKey_MCF_WithCustomerField;
        
        private string misc1Field;
        
        private string misc2Field;
        
        private string misc3Field;
        
        private string misc4Field;
        
        private string misc5Field;
        
        private string flagField;
        
        private double dblTax_RateField;
        
        private string strTax_Underline_TypeField;
        
        private string strAllow_Multiple_Tax_Rates_Per_CustomerField;
        
        private string strCheck_Customer_Residency_For_Tax_RateField;
        
        private string strTax_Slab_Threshold_CcyField;
        
        private double dblTax_Free_Slab_AmtField;
        
        private double dblTax_Threshold_AmtField;
        
        private double dblTax_Free_Slab_Depo_Ccy_AmtField;
        
        private double dblTax_Threshold_Depo_Ccy_AmtField;
        
        private double o_dblTaxable_AmountField;
        
        private double o_dblTax_AmountField;
        
        private double o_dblRepayment_Amount_Before_Tax_Depo_CcyField;
        
        private double o_dblRepayment_Amount_Before_Tax_Alt_CcyField;
        
        private double o_dblRepayment_Amount_After_Tax_Depo_CcyField;
        
        private double o_dblRepayment_Amount_After_Tax_Alt_CcyField;
        
        private int i_intInterest_Amount_Rounding_MethodField;
        
        private int i_intTax_Amount_Rounding_MethodField;
        
        private string i_strTax_Multi_LegField;
        
        private double o_Enhanced_Yield_AmountField;
        
        private string strTax_TypeField;
        
        private string dC_AmountRoundingField;
        
        private string dC_ShortTermBasisField;
        
        private double repayment_DepoField;
        
        private double repayment_AltField;
        
        private double interestAtMat_AlternateCcyField;
        
        private double interest_Before_TaxField;
        
        private double interest_Alternate_Ccy_Before_TaxField;
        
        private string aC_AmountRoundingField;
        
        private string entity_NameField;
        
        private string entity_CodeField;
        
        private string messageStringField;
        
        private string inputSystemField;
        
        private string outputSystemField;
        
        private string dealMessageNoField;
        
        private string alternateReferenceNoField;
        
        private string autoExportYNField;
        
        private string exportReadyYNField;
        
        private string exportedYNField;
        
        private string createdByField;
        
        private string createdAtField;
        
        public string TransactionDate {
            get {
                return this.transactionDateField;
            }
            set {
                this.transactionDateField = value;
            }
        }
        
        public string TransactionTime {
            get {
                return this.transactionTimeField;
            }
            set {
                this.transactionTimeField = value;
            }
        }
        
        public string TransactionDescription {
            get {
                return this.transactionDescriptionField;
            }
            set {
                this.transactionDescriptionField = value;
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
        
        public double AvlbPremAmt {
            get {
                return this.avlbPremAmtField;
            }
            set {
                this.avlbPremAmtField = value;
            }
        }
        
        public string DepCcy {
            get {
                return this.depCcyField;
            }
            set {
                this.depCcyField = value;
            }
        }
        
        public string AltCcy {
            get {
                return this.altCcyField;
            }
            set {
                this.altCcyField = value;
            }
        }
        
        public string CurrencyPairMnemonic {
            get {
                return this.currencyPairMnemonicField;
            }
            set {
                this.currencyPairMnemonicField = value;
            }
        }
        
        public string deleteflag {
            get {
                return this.deleteflagField;
            }
            set {
                this.deleteflagField = value;
            }
        }
        
        public double EmailCounter {
            get {
                return this.emailCounterField;
            }
            set {
                this.emailCounterField = value;
            }
        }
        
        public double strike {
            get {
                return this.strikeField;
            }
            set {
                this.strikeField = value;
            }
        }
        
        public double spot {
            get {
                return this.spotField;
            }
            set {
                this.spotField = value;
            }
        }
        
        public double volatility {
            get {
                return this.volatilityField;
            }
            set {
                this.volatilityField = value;
            }
        }
        
        public double IntRate1 {
            get {
                return this.intRate1Field;
            }
            set {
                this.intRate1Field = value;
            }
        }
        
        public double IntRate2 {
            get {
                return this.intRate2Field;
            }
            set {
                this.intRate2Field = value;
            }
        }
        
        public string QuickMat {
            get {
                return this.quickMatField;
            }
            set {
                this.quickMatField = value;
            }
        }
        
        public double ValueDays {
            get {
                return this.valueDaysField;
            }
            set {
                this.valueDaysField = value;
            }
        }
        
        public string ValueDate {
            get {
                return this.valueDateField;
            }
            set {
                this.valueDateField = value;
            }
        }
        
        public double SpotDays {
            get {
                return this.spotDaysField;
            }
            set {
                this.spotDaysField = value;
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
        
        public double FixingDays {
            get {
                return this.fixingDaysField;
            }
            set {
                this.fixingDaysField = value;
            }
        }
        
        public string FixingDate {
            get {
                return this.fixingDateField;
            }
            set {
                this.fixingDateField = value;
            }
        }
        
        public double Tenor {
            get {
                return this.tenorField;
            }
            set {
                this.tenorField = value;
            }
        }
        
        public string MatDate {
            get {
                return this.matDateField;
            }
            set {
                this.matDateField = value;
            }
        }
        
        public double CalcEYield {
            get {
                return this.calcEYieldField;
            }
            set {
                this.calcEYieldField = value;
            }
        }
        
        public double CustEYield {
            get {
                return this.custEYieldField;
            }
            set {
                this.custEYieldField = value;
            }
        }
        
        public double LowerBarrier {
            get {
                return this.lowerBarrierField;
            }
            set {
                this.lowerBarrierField = value;
            }
        }
        
        public double UpperBarrier {
            get {
                return this.upperBarrierField;
            }
            set {
                this.upperBarrierField = value;
            }
        }
        
        public string LowerTrigKnock {
            get {
                return this.lowerTrigKnockField;
            }
            set {
                this.lowerTrigKnockField = value;
            }
        }
        
        public string UpperTrigKnock {
            get {
                return this.upperTrigKnockField;
            }
            set {
                this.upperTrigKnockField = value;
            }
        }
        
        public string BarrierCrossDate {
            get {
                return this.barrierCrossDateField;
            }
            set {
                this.barrierCrossDateField = value;
            }
        }
        
        public string CtptCode {
            get {
                return this.ctptCodeField;
            }
            set {
                this.ctptCodeField = value;
            }
        }
        
        public string CtptName {
            get {
                return this.ctptNameField;
            }
            set {
                this.ctptNameField = value;
            }
        }
        
        public string CustomerAddress {
            get {
                return this.customerAddressField;
            }
            set {
                this.customerAddressField = value;
            }
        }
        
        public string CustomerContactPerson {
            get {
                return this.customerContactPersonField;
            }
            set {
                this.customerContactPersonField = value;
            }
        }
        
        public string CustomerTelephone {
            get {
                return this.customerTelephoneField;
            }
            set {
                this.customerTelephoneField = value;
            }
        }
        
        public string CustomerFax {
            get {
                return this.customerFaxField;
            }
            set {
                this.customerFaxField = value;
            }
        }
        
        public string CustomerEmailId {
            get {
                return this.customerEmailIdField;
            }
            set {
                this.customerEmailIdField = value;
            }
        }
        
        public string CustomerConfoFmt {
            get {
                return this.customerConfoFmtField;
            }
            set {
                this.customerConfoFmtField = value;
            }
        }
        
        public string CallPut {
            get {
                return this.callPutField;
            }
            set {
                this.callPutField = value;
            }
        }
        
        public string CcyAsset {
            get {
                return this.ccyAssetField;
            }
            set {
                this.ccyAssetField = value;
            }
        }
        
        public double Notional {
            get {
                return this.notionalField;
            }
            set {
                this.notionalField = value;
            }
        }
        
        public double YearBasis {
            get {
                return this.yearBasisField;
            }
            set {
                this.yearBasisField = value;
            }
        }
        
        public double MMSprdPct {
            get {
                return this.mMSprdPctField;
            }
            set {
                this.mMSprdPctField = value;
            }
        }
        
        public double MMSprdAmt {
            get {
                return this.mMSprdAmtField;
            }
            set {
                this.mMSprdAmtField = value;
            }
        }
        
        public double OptionSprdPct {
            get {
                return this.optionSprdPctField;
            }
            set {
                this.optionSprdPctField = value;
            }
        }
        
        public double OptionSprdAmt {
            get {
                return this.optionSprdAmtField;
            }
            set {
                this.optionSprdAmtField = value;
            }
        }
        
        public double SalesSprdPct {
            get {
                return this.salesSprdPctField;
            }
            set {
                this.salesSprdPctField = value;
            }
        }
        
        public double SalesSprdAmt {
            get {
                return this.salesSprdAmtField;
            }
            set {
                this.salesSprdAmtField = value;
            }
        }
        
        public double MktPrem {
            get {
                return this.mktPremField;
            }
            set {
                this.mktPremField = value;
            }
        }
        
        public double AnnualPremium {
            get {
                return this.annualPremiumField;
            }
            set {
                this.annualPremiumField = value;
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
        
        public double Protection {
            get {
                return this.protectionField;
            }
            set {
                this.protectionField = value;
            }
        }
        
        public double Payout {
            get {
                return this.payoutField;
            }
            set {
                this.payoutField = value;
            }
        }
        
        public double RepaymentMax1 {
            get {
                return this.repaymentMax1Field;
            }
            set {
                this.repaymentMax1Field = value;
            }
        }
        
        public double RepaymentMin2 {
            get {
                return this.repaymentMin2Field;
            }
            set {
                this.repaymentMin2Field = value;
            }
        }
        
        public double MktYield {
            get {
                return this.mktYieldField;
            }
            set {
                this.mktYieldField = value;
            }
        }
        
        public double MinYield {
            get {
                return this.minYieldField;
            }
            set {
                this.minYieldField = value;
            }
        }
        
        public string BestQuotedYld {
            get {
                return this.bestQuotedYldField;
            }
            set {
                this.bestQuotedYldField = value;
            }
        }
        
        public string Book {
            get {
                return this.bookField;
            }
            set {
                this.bookField = value;
            }
        }
        
        public string Dealer {
            get {
                return this.dealerField;
            }
            set {
                this.dealerField = value;
            }
        }
        
        public string Broker {
            get {
                return this.brokerField;
            }
            set {
                this.brokerField = value;
            }
        }
        
        public double BrokerFee {
            get {
                return this.brokerFeeField;
            }
            set {
                this.brokerFeeField = value;
            }
        }
        
        public string PIType1 {
            get {
                return this.pIType1Field;
            }
            set {
                this.pIType1Field = value;
            }
        }
        
        public string PIAccount1 {
            get {
                return this.pIAccount1Field;
            }
            set {
                this.pIAccount1Field = value;
            }
        }
        
        public string PIType2 {
            get {
                return this.pIType2Field;
            }
            set {
                this.pIType2Field = value;
            }
        }
        
        public string PIAccount2 {
            get {
                return this.pIAccount2Field;
            }
            set {
                this.pIAccount2Field = value;
            }
        }
        
        public string PIType3 {
            get {
                return this.pIType3Field;
            }
            set {
                this.pIType3Field = value;
            }
        }
        
        public string PIAccount3 {
            get {
                return this.pIAccount3Field;
            }
            set {
                this.pIAccount3Field = value;
            }
        }
        
        public string PIType4 {
            get {
                return this.pIType4Field;
            }
            set {
                this.pIType4Field = value;
            }
        }
        
        public string PIAccount4 {
            get {
                return this.pIAccount4Field;
            }
            set {
                this.pIAccount4Field = value;
            }
        }
        
        public string Remarks {
            get {
                return this.remarksField;
            }
            set {
                this.remarksField = value;
            }
        }
        
        public string OriginalSpotRate {
            get {
                return this.originalSpotRateField;
            }
            set {
                this.originalSpotRateField = value;
            }
        }
        
        public string OriginalDelta {
            get {
                return this.originalDeltaField;
            }
            set {
                this.originalDeltaField = value;
            }
        }
        
        public string EnteredDelta {
            get {
                return this.enteredDeltaField;
            }
            set {
                this.enteredDeltaField = value;
            }
        }
        
        public string OriginalMktPremium {
            get {
                return this.originalMktPremiumField;
            }
            set {
                this.originalMktPremiumField = value;
            }
        }
        
        public string OriginalPremSpread {
            get {
                return this.originalPremSpreadField;
            }
            set {
                this.originalPremSpreadField = value;
            }
        }
        
        public string OriginalMktYield {
            get {
                return this.originalMktYieldField;
            }
            set {
                this.originalMktYieldField = value;
            }
        }
        
        public string OriginalMMSpread {
            get {
                return this.originalMMSpreadField;
            }
            set {
                this.originalMMSpreadField = value;
            }
        }
        
        public string OriginalSalesSpread {
            get {
                return this.originalSalesSpreadField;
            }
            set {
                this.originalSalesSpreadField = value;
            }
        }
        
        public string OriginalVol {
            get {
                return this.originalVolField;
            }
            set {
                this.originalVolField = value;
            }
        }
        
        public string OriginalMktYieldCcy2 {
            get {
                return this.originalMktYieldCcy2Field;
            }
            set {
                this.originalMktYieldCcy2Field = value;
            }
        }
        
        public string ProductType {
            get {
                return this.productTypeField;
            }
            set {
                this.productTypeField = value;
            }
        }
        
        public string OptionNotionalBasis {
            get {
                return this.optionNotionalBasisField;
            }
            set {
                this.optionNotionalBasisField = value;
            }
        }
        
        public double OptionNotionalPercent {
            get {
                return this.optionNotionalPercentField;
            }
            set {
                this.optionNotionalPercentField = value;
            }
        }
        
        public double ResidualAtMat {
            get {
                return this.residualAtMatField;
            }
            set {
                this.residualAtMatField = value;
            }
        }
        
        public double FullRepayment {
            get {
                return this.fullRepaymentField;
            }
            set {
                this.fullRepaymentField = value;
            }
        }
        
        public double InterestAtMat {
            get {
                return this.interestAtMatField;
            }
            set {
                this.interestAtMatField = value;
            }
        }
        
        public double DailyAccrual {
            get {
                return this.dailyAccrualField;
            }
            set {
                this.dailyAccrualField = value;
            }
        }
        
        public double NotionalCcy2 {
            get {
                return this.notionalCcy2Field;
            }
            set {
                this.notionalCcy2Field = value;
            }
        }
        
        public double MMInterestAmount1 {
            get {
                return this.mMInterestAmount1Field;
            }
            set {
                this.mMInterestAmount1Field = value;
            }
        }
        
        public double MMInterestAmount2 {
            get {
                return this.mMInterestAmount2Field;
            }
            set {
                this.mMInterestAmount2Field = value;
            }
        }
        
        public double OptionPremiumAmount1 {
            get {
                return this.optionPremiumAmount1Field;
            }
            set {
                this.optionPremiumAmount1Field = value;
            }
        }
        
        public double OptionPremiumAmount2 {
            get {
                return this.optionPremiumAmount2Field;
            }
            set {
                this.optionPremiumAmount2Field = value;
            }
        }
        
        public double TotalMarginAmount {
            get {
                return this.totalMarginAmountField;
            }
            set {
                this.totalMarginAmountField = value;
            }
        }
        
        public double ResidualNotional {
            get {
                return this.residualNotionalField;
            }
            set {
                this.residualNotionalField = value;
            }
        }
        
        public double TaxAmount {
            get {
                return this.taxAmountField;
            }
            set {
                this.taxAmountField = value;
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
        
        public string UnderlyingText {
            get {
                return this.underlyingTextField;
            }
            set {
                this.underlyingTextField = value;
            }
        }
        
        public string OptionBuySell {
            get {
                return this.optionBuySellField;
            }
            set {
                this.optionBuySellField = value;
            }
        }
        
        public string OptionStyle {
            get {
                return this.optionStyleField;
            }
            set {
                this.optionStyleField = value;
            }
        }
        
        public string OptionType {
            get {
                return this.optionTypeField;
            }
            set {
                this.optionTypeField = value;
            }
        }
        
        public string OptionTypeText {
            get {
                return this.optionTypeTextField;
            }
            set {
                this.optionTypeTextField = value;
            }
        }
        
        public string Reference_Number {
            get {
                return this.reference_NumberField;
            }
            set {
                this.reference_NumberField = value;
            }
        }
        
        public string Parent_Deal_Num {
            get {
                return this.parent_Deal_NumField;
            }
            set {
                this.parent_Deal_NumField = value;
            }
        }
        
        public string Child_Deal_Num {
            get {
                return this.child_Deal_NumField;
            }
            set {
                this.child_Deal_NumField = value;
            }
        }
        
        public string Customer_Type {
            get {
                return this.customer_TypeField;
            }
            set {
                this.customer_TypeField = value;
            }
        }
        
        public string Contracted_Person {
            get {
                return this.contracted_PersonField;
            }
            set {
                this.contracted_PersonField = value;
            }
        }
        
        public string Contracted_Tel_Num {
            get {
                return this.contracted_Tel_NumField;
            }
            set {
                this.contracted_Tel_NumField = value;
            }
        }
        
        public string Authoriser_ID {
            get {
                return this.authoriser_IDField;
            }
            set {
                this.authoriser_IDField = value;
            }
        }
        
        public string Authoriser_Name {
            get {
                return this.authoriser_NameField;
            }
            set {
                this.authoriser_NameField = value;
            }
        }
        
        public string Confirmation_YN_Flag {
            get {
                return this.confirmation_YN_FlagField;
            }
            set {
                this.confirmation_YN_FlagField = value;
            }
        }
        
        public string Profit_Centre {
            get {
                return this.profit_CentreField;
            }
            set {
                this.profit_CentreField = value;
            }
        }
        
        public string Business_Unit {
            get {
                return this.business_UnitField;
            }
            set {
                this.business_UnitField = value;
            }
        }
        
        public string Authorised_Flag {
            get {
                return this.authorised_FlagField;
            }
            set {
                this.authorised_FlagField = value;
            }
        }
        
        public string STP_Flag {
            get {
                return this.sTP_FlagField;
            }
            set {
                this.sTP_FlagField = value;
            }
        }
        
        public string First_Deal_Flag {
            get {
                return this.first_Deal_FlagField;
            }
            set {
                this.first_Deal_FlagField = value;
            }
        }
        
        public string Discounted_YN_Flag {
            get {
                return this.discounted_YN_FlagField;
            }
            set {
                this.discounted_YN_FlagField = value;
            }
        }
        
        public string Deal_Direction {
            get {
                return this.deal_DirectionField;
            }
            set {
                this.deal_DirectionField = value;
            }
        }
        
        public string Matured_Flag {
            get {
                return this.matured_FlagField;
            }
            set {
                this.matured_FlagField = value;
            }
        }
        
        public string Reversed_Flag {
            get {
                return this.reversed_FlagField;
            }
            set {
                this.reversed_FlagField = value;
            }
        }
        
        public string Reinvested_Flag {
            get {
                return this.reinvested_FlagField;
            }
            set {
                this.reinvested_FlagField = value;
            }
        }
        
        public string Completed_Flag {
            get {
                return this.completed_FlagField;
            }
            set {
                this.completed_FlagField = value;
            }
        }
        
        public string Converted_Flag {
            get {
                return this.converted_FlagField;
            }
            set {
                this.converted_FlagField = value;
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
        
        public double GoodOrderSpotRate {
            get {
                return this.goodOrderSpotRateField;
            }
            set {
                this.goodOrderSpotRateField = value;
            }
        }
        
        public double GoodOrderStrikeRate {
            get {
                return this.goodOrderStrikeRateField;
            }
            set {
                this.goodOrderStrikeRateField = value;
            }
        }
        
        public string GoodOrderCcy1 {
            get {
                return this.goodOrderCcy1Field;
            }
            set {
                this.goodOrderCcy1Field = value;
            }
        }
        
        public string GoodOrderCcy2 {
            get {
                return this.goodOrderCcy2Field;
            }
            set {
                this.goodOrderCcy2Field = value;
            }
        }
        
        public string GoodOrderInfo {
            get {
                return this.goodOrderInfoField;
            }
            set {
                this.goodOrderInfoField = value;
            }
        }
        
        public string ExtKey_MM_WithCustomer {
            get {
                return this.extKey_MM_WithCustomerField;
            }
            set {
                this.extKey_MM_WithCustomerField = value;
            }
        }
        
        public string ExtKey_OPT_WithCustomer {
            get {
                return this.extKey_OPT_WithCustomerField;
            }
            set {
                this.extKey_OPT_WithCustomerField = value;
            }
        }
        
        public string ExtKey_MM_WithInternal {
            get {
                return this.extKey_MM_WithInternalField;
            }
            set {
                this.extKey_MM_WithInternalField = value;
            }
        }
        
        public string ExtKey_PREM_WithInternal {
            get {
                return this.extKey_PREM_WithInternalField;
            }
            set {
                this.extKey_PREM_WithInternalField = value;
            }
        }
        
        public string ExtKey_OPT_WithInternal {
            get {
                return this.extKey_OPT_WithInternalField;
            }
            set {
                this.extKey_OPT_WithInternalField = value;
            }
        }
        
        public string ExtKey_RCF_WithCustomer {
            get {
                return this.extKey_RCF_WithCustomerField;
            }
            set {
                this.extKey_RCF_WithCustomerField = value;
            }
        }
        
        public string ExtKey_MCF_WithCustomer {
            get {
                return this.extKey_MCF_WithCustomerField;
            }
            set {
                this.extKey_MCF_WithCustomerField = value;
            }
        }
        
        public string Misc1 {
            get {
                return this.misc1Field;
            }
            set {
                this.misc1Field = value;
            }
        }
        
        public string Misc2 {
            get {
                return this.misc2Field;
            }
            set {
                this.misc2Field = value;
            }
        }
        
        public string Misc3 {
            get {
                return this.misc3Field;
            }
            set {
                this.misc3Field = value;
            }
        }
        
        public string Misc4 {
            get {
                return this.misc4Field;
            }
            set {
                this.misc4Field = value;
            }
        }
        
        public string Misc5 {
            get {
                return this.misc5Field;
            }
            set {
                this.misc5Field = value;
            }
        }
        
        public string Flag {
            get {
                return this.flagField;
            }
            set {
                this.flagField = value;
            }
        }
        
        public double dblTax_Rate {
            get {
                return this.dblTax_RateField;
            }
            set {
                this.dblTax_RateField = value;
            }
        }
        
        public string strTax_Underline_Type {
            get {
                return this.strTax_Underline_TypeField;
            }
            set {
                this.strTax_Underline_TypeField = value;
            }
        }
        
        public string strAllow_Multiple_Tax_Rates_Per_Customer {
            get {
                return this.strAllow_Multiple_Tax_Rates_Per_CustomerField;
            }
            set {
                this.strAllow_Multiple_Tax_Rates_Per_CustomerField = value;
            }
        }
        
        public string strCheck_Customer_Residency_For_Tax_Rate {
            get {
                return this.strCheck_Customer_Residency_For_Tax_RateField;
            }
            set {
                this.strCheck_Customer_Residency_For_Tax_RateField = value;
            }
        }
        
        public string strTax_Slab_Threshold_Ccy {
            get {
                return this.strTax_Slab_Threshold_CcyField;
            }
            set {
                this.strTax_Slab_Threshold_CcyField = value;
            }
        }
        
        public double dblTax_Free_Slab_Amt {
            get {
                return this.dblTax_Free_Slab_AmtField;
            }
            set {
                this.dblTax_Free_Slab_AmtField = value;
            }
        }
        
        public double dblTax_Threshold_Amt {
            get {
                return this.dblTax_Threshold_AmtField;
            }
            set {
                this.dblTax_Threshold_AmtField = value;
            }
        }
        
        public double dblTax_Free_Slab_Depo_Ccy_Amt {
            get {
                return this.dblTax_Free_Slab_Depo_Ccy_AmtField;
            }
            set {
                this.dblTax_Free_Slab_Depo_Ccy_AmtField = value;
            }
        }
        
        public double dblTax_Threshold_Depo_Ccy_Amt {
            get {
                return this.dblTax_Threshold_Depo_Ccy_AmtField;
            }
            set {
                this.dblTax_Threshold_Depo_Ccy_AmtField = value;
            }
        }
        
        public double O_dblTaxable_Amount {
            get {
                return this.o_dblTaxable_AmountField;
            }
            set {
                this.o_dblTaxable_AmountField = value;
            }
        }
        
        public double O_dblTax_Amount {
            get {
                return this.o_dblTax_AmountField;
            }
            set {
                this.o_dblTax_AmountField = value;
            }
        }
        
        public double O_dblRepayment_Amount_Before_Tax_Depo_Ccy {
            get {
                return this.o_dblRepayment_Amount_Before_Tax_Depo_CcyField;
            }
            set {
                this.o_dblRepayment_Amount_Before_Tax_Depo_CcyField = value;
            }
        }
        
        public double O_dblRepayment_Amount_Before_Tax_Alt_Ccy {
            get {
                return this.o_dblRepayment_Amount_Before_Tax_Alt_CcyField;
            }
            set {
                this.o_dblRepayment_Amount_Before_Tax_Alt_CcyField = value;
            }
        }
        
        public double O_dblRepayment_Amount_After_Tax_Depo_Ccy {
            get {
                return this.o_dblRepayment_Amount_After_Tax_Depo_CcyField;
            }
            set {
                this.o_dblRepayment_Amount_After_Tax_Depo_CcyField = value;
            }
        }
        
        public double O_dblRepayment_Amount_After_Tax_Alt_Ccy {
            get {
                return this.o_dblRepayment_Amount_After_Tax_Alt_CcyField;
            }
            set {
                this.o_dblRepayment_Amount_After_Tax_Alt_CcyField = value;
            }
        }
        
        public int I_intInterest_Amount_Rounding_Method {
            get {
                return this.i_intInterest_Amount_Rounding_MethodField;
            }
            set {
                this.i_intInterest_Amount_Rounding_MethodField = value;
            }
        }
        
        public int I_intTax_Amount_Rounding_Method {
            get {
                return this.i_intTax_Amount_Rounding_MethodField;
            }
            set {
                this.i_intTax_Amount_Rounding_MethodField = value;
            }
        }
        
        public string I_strTax_Multi_Leg {
            get {
                return this.i_strTax_Multi_LegField;
            }
            set {
                this.i_strTax_Multi_LegField = value;
            }
        }
        
        public double O_Enhanced_Yield_Amount {
            get {
                return this.o_Enhanced_Yield_AmountField;
            }
            set {
                this.o_Enhanced_Yield_AmountField = value;
            }
        }
        
        public string strTax_Type {
            get {
                return this.strTax_TypeField;
            }
            set {
                this.strTax_TypeField = value;
            }
        }
        
        public string DC_AmountRounding {
            get {
                return this.dC_AmountRoundingField;
            }
            set {
                this.dC_AmountRoundingField = value;
            }
        }
        
        public string DC_ShortTermBasis {
            get {
                return this.dC_ShortTermBasisField;
            }
            set {
                this.dC_ShortTermBasisField = value;
            }
        }
        
        public double Repayment_Depo {
            get {
                return this.repayment_DepoField;
            }
            set {
                this.repayment_DepoField = value;
            }
        }
        
        public double Repayment_Alt {
            get {
                return this.repayment_AltField;
            }
            set {
                this.repayment_AltField = value;
            }
        }
        
        public double InterestAtMat_AlternateCcy {
            get {
                return this.interestAtMat_AlternateCcyField;
            }
            set {
                this.interestAtMat_AlternateCcyField = value;
            }
        }
        
        public double Interest_Before_Tax {
            get {
                return this.interest_Before_TaxField;
            }
            set {
                this.interest_Before_TaxField = value;
            }
        }
        
        public double Interest_Alternate_Ccy_Before_Tax {
            get {
                return this.interest_Alternate_Ccy_Before_TaxField;
            }
            set {
                this.interest_Alternate_Ccy_Before_TaxField = value;
            }
        }
        
        public string AC_AmountRounding {
            get {
                return this.aC_AmountRoundingField;
            }
            set {
                this.aC_AmountRoundingField = value;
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
        
        public string Entity_Code {
            get {
                return this.entity_CodeField;
            }
            set {
                this.entity_CodeField = value;
            }
        }
        
        public string MessageString {
            get {
                return this.messageStringField;
            }
            set {
                this.messageStringField = value;
            }
        }
        
        public string InputSystem {
            get {
                return this.inputSystemField;
            }
            set {
                this.inputSystemField = value;
            }
        }
        
        public string OutputSystem {
            get {
                return this.outputSystemField;
            }
            set {
                this.outputSystemField = value;
            }
        }
        
        public string DealMessageNo {
            get {
                return this.dealMessageNoField;
            }
            set {
                this.dealMessageNoField = value;
            }
        }
        
        public string AlternateReferenceNo {
            get {
                return this.alternateReferenceNoField;
            }
            set {
                this.alternateReferenceNoField = value;
            }
        }
        
        public string AutoExportYN {
            get {
                return this.autoExportYNField;
            }
            set {
                this.autoExportYNField = value;
            }
        }
        
        public string ExportReadyYN {
            get {
                return this.exportReadyYNField;
            }
            set {
                this.exportReadyYNField = value;
            }
        }
        
        public string ExportedYN {
            get {
                return this.exportedYNField;
            }
            set {
                this.exportedYNField = value;
            }
        }
        
        public string CreatedBy {
            get {
                return this.createdByField;
            }
            set {
                this.createdByField = value;
            }
        }
        
        public string CreatedAt {
            get {
                return this.createdAtField;
            }
            set {
                this.createdAtField = value;
            }
        }
    }
}

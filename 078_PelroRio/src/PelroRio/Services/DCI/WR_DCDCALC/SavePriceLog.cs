namespace PelroRio.Services.DCI.WR_DCDCALC {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public class SavePriceLog {
        
        private int selectedEntityIDField;
        
        private string login_IdField;
        
        private string quoted_AtField;
        
        private string valid_TillField;
        
        private string saved_AtField;
        
        private string deposit_CcyField;
        
        private string alternate_CcyField;
        
        private string strike_RateField;
        
        private string spot_RateField;
        
        private string input_TenureField;
        
        private string deposit_DaysField;
        
        private string option_ClassField;
        
        private string input_PrincipalField;
        
        private string principal_AmtField;
        
        private string enhanced_Yield_PAField;
        
        private string tax_Rate_PCField;
        
        private string tax_AmtField;
        
        private string default_Spread_YNField;
        
        private string spread_PAField;
        
        private string spread_AmtField;
        
        private string remark_TxtField;
        
        private string target_Solve_FieldField;
        
        private string deal_PairField;
        
        private string spotDateField;
        
        private string option_Expiry_DateField;
        
        private string deposit_Start_DateField;
        
        private string deposit_End_DateField;
        
        private string iR1_Call_Ccy_PAField;
        
        private string iR2_Put_Ccy_PAField;
        
        private string volatility_PAField;
        
        private string premium_PCField;
        
        private string delta_PCField;
        
        private string delta_AmtField;
        
        private string delta_Go_LCY_AmtField;
        
        private string delta_USD_AmtField;
        
        private string deposit_USD_AmtField;
        
        private string option_USD_AmtField;
        
        private string profit_USD_AmtField;
        
        private string board_Rate_PAField;
        
        private string option_DaysField;
        
        private string internal_Cost_PAField;
        
        private string entity_IDField;
        
        private string entity_NameField;
        
        private string book_IDField;
        
        private string book_NameField;
        
        private string dealer_IDField;
        
        private string dealer_NameField;
        
        private string rM_IDField;
        
        private string rM_NameField;
        
        private string customer_IDField;
        
        private string customer_NameField;
        
        private string user_ActionField;
        
        private string user_PromptField;
        
        private string record_StatusField;
        
        private string inserted_AtField;
        
        private string pI_Type1Field;
        
        private string pI_Account1Field;
        
        private string pI_Type2Field;
        
        private string pI_Account2Field;
        
        private string pI_Type3Field;
        
        private string pI_Account3Field;
        
        private string pI_Type4Field;
        
        private string pI_Account4Field;
        
        private string dealNumField;
        
        /// <remarks/>
        public int SelectedEntityID {
            get {
                return this.selectedEntityIDField;
            }
            set {
                this.selectedEntityIDField = value;
            }
        }
        
        /// <remarks/>
        public string Login_Id {
            get {
                return this.login_IdField;
            }
            set {
                this.login_IdField = value;
            }
        }
        
        /// <remarks/>
        public string Quoted_At {
            get {
                return this.quoted_AtField;
            }
            set {
                this.quoted_AtField = value;
            }
        }
        
        /// <remarks/>
        public string Valid_Till {
            get {
                return this.valid_TillField;
            }
            set {
                this.valid_TillField = value;
            }
        }
        
        /// <remarks/>
        public string Saved_At {
            get {
                return this.saved_AtField;
            }
            set {
                this.saved_AtField = value;
            }
        }
        
        /// <remarks/>
        public string Deposit_Ccy {
            get {
                return this.deposit_CcyField;
            }
            set {
                this.deposit_CcyField = value;
            }
        }
        
        /// <remarks/>
        public string Alternate_Ccy {
            get {
                return this.alternate_CcyField;
            }
            set {
                this.alternate_CcyField = value;
            }
        }
        
        /// <remarks/>
        public string Strike_Rate {
            get {
                return this.strike_RateField;
            }
            set {
                this.strike_RateField = value;
            }
        }
        
        /// <remarks/>
        public string Spot_Rate {
            get {
                return this.spot_RateField;
            }
            set {
                this.spot_RateField = value;
            }
        }
        
        /// <remarks/>
        public string Input_Tenure {
            get {
                return this.input_TenureField;
            }
            set {
                this.input_TenureField = value;
            }
        }
        
        /// <remarks/>
        public string Deposit_Days {
            get {
                return this.deposit_DaysField;
            }
            set {
                this.deposit_DaysField = value;
            }
        }
        
        /// <remarks/>
        public string Option_Class {
            get {
                return this.option_ClassField;
            }
            set {
                this.option_ClassField = value;
            }
        }
        
        /// <remarks/>
        public string Input_Principal {
            get {
                return this.input_PrincipalField;
            }
            set {
                this.input_PrincipalField = value;
            }
        }
        
        /// <remarks/>
        public string Principal_Amt {
            get {
                return this.principal_AmtField;
            }
            set {
                this.principal_AmtField = value;
            }
        }
        
        /// <remarks/>
        public string Enhanced_Yield_PA {
            get {
                return this.enhanced_Yield_PAField;
            }
            set {
                this.enhanced_Yield_PAField = value;
            }
        }
        
        /// <remarks/>
        public string Tax_Rate_PC {
            get {
                return this.tax_Rate_PCField;
            }
            set {
                this.tax_Rate_PCField = value;
            }
        }
        
        /// <remarks/>
        public string Tax_Amt {
            get {
                return this.tax_AmtField;
            }
            set {
                this.tax_AmtField = value;
            }
        }
        
        /// <remarks/>
        public string Default_Spread_YN {
            get {
                return this.default_Spread_YNField;
            }
            set {
                this.default_Spread_YNField = value;
            }
        }
        
        /// <remarks/>
        public string Spread_PA {
            get {
                return this.spread_PAField;
            }
            set {
                this.spread_PAField = value;
            }
        }
        
        /// <remarks/>
        public string Spread_Amt {
            get {
                return this.spread_AmtField;
            }
            set {
                this.spread_AmtField = value;
            }
        }
        
        /// <remarks/>
        public string Remark_Txt {
            get {
                return this.remark_TxtField;
            }
            set {
                this.remark_TxtField = value;
            }
        }
        
        /// <remarks/>
        public string Target_Solve_Field {
            get {
                return this.target_Solve_FieldField;
            }
            set {
                this.target_Solve_FieldField = value;
            }
        }
        
        /// <remarks/>
        public string Deal_Pair {
            get {
                return this.deal_PairField;
            }
            set {
                this.deal_PairField = value;
            }
        }
        
        /// <remarks/>
        public string SpotDate {
            get {
                return this.spotDateField;
            }
            set {
                this.spotDateField = value;
            }
        }
        
        /// <remarks/>
        public string Option_Expiry_Date {
            get {
                return this.option_Expiry_DateField;
            }
            set {
                this.option_Expiry_DateField = value;
            }
        }
        
        /// <remarks/>
        public string Deposit_Start_Date {
            get {
                return this.deposit_Start_DateField;
            }
            set {
                this.deposit_Start_DateField = value;
            }
        }
        
        /// <remarks/>
        public string Deposit_End_Date {
            get {
                return this.deposit_End_DateField;
            }
            set {
                this.deposit_End_DateField = value;
            }
        }
        
        /// <remarks/>
        public string IR1_Call_Ccy_PA {
            get {
                return this.iR1_Call_Ccy_PAField;
            }
            set {
                this.iR1_Call_Ccy_PAField = value;
            }
        }
        
        /// <remarks/>
        public string IR2_Put_Ccy_PA {
            get {
                return this.iR2_Put_Ccy_PAField;
            }
            set {
                this.iR2_Put_Ccy_PAField = value;
            }
        }
        
        /// <remarks/>
        public string Volatility_PA {
            get {
                return this.volatility_PAField;
            }
            set {
                this.volatility_PAField = value;
            }
        }
        
        /// <remarks/>
        public string Premium_PC {
            get {
                return this.premium_PCField;
            }
            set {
                this.premium_PCField = value;
            }
        }
        
        /// <remarks/>
        public string Delta_PC {
            get {
                return this.delta_PCField;
            }
            set {
                this.delta_PCField = value;
            }
        }
        
        /// <remarks/>
        public string Delta_Amt {
            get {
                return this.delta_AmtField;
            }
            set {
                this.delta_AmtField = value;
            }
        }
        
        /// <remarks/>
        public string Delta_Go_LCY_Amt {
            get {
                return this.delta_Go_LCY_AmtField;
            }
            set {
                this.delta_Go_LCY_AmtField = value;
            }
        }
        
        /// <remarks/>
        public string Delta_USD_Amt {
            get {
                return this.delta_USD_AmtField;
            }
            set {
                this.delta_USD_AmtField = value;
            }
        }
        
        /// <remarks/>
        public string Deposit_USD_Amt {
            get {
                return this.deposit_USD_AmtField;
            }
            set {
                this.deposit_USD_AmtField = value;
            }
        }
        
        /// <remarks/>
        public string Option_USD_Amt {
            get {
                return this.option_USD_AmtField;
            }
            set {
                this.option_USD_AmtField = value;
            }
        }
        
        /// <remarks/>
        public string Profit_USD_Amt {
            get {
                return this.profit_USD_AmtField;
            }
            set {
                this.profit_USD_AmtField = value;
            }
        }
        
        /// <remarks/>
        public string Board_Rate_PA {
            get {
                return this.board_Rate_PAField;
            }
            set {
                this.board_Rate_PAField = value;
            }
        }
        
        /// <remarks/>
        public string Option_Days {
            get {
                return this.option_DaysField;
            }
            set {
                this.option_DaysField = value;
            }
        }
        
        /// <remarks/>
        public string Internal_Cost_PA {
            get {
                return this.internal_Cost_PAField;
            }
            set {
                this.internal_Cost_PAField = value;
            }
        }
        
        /// <remarks/>
        public string Entity_ID {
            get {
                return this.entity_IDField;
            }
            set {
                this.entity_IDField = value;
            }
        }
        
        /// <remarks/>
        public string Entity_Name {
            get {
                return this.entity_NameField;
            }
            set {
                this.entity_NameField = value;
            }
        }
        
        /// <remarks/>
        public string Book_ID {
            get {
                return this.book_IDField;
            }
            set {
                this.book_IDField = value;
            }
        }
        
        /// <remarks/>
        public string Book_Name {
            get {
                return this.book_NameField;
            }
            set {
                this.book_NameField = value;
            }
        }
        
        /// <remarks/>
        public string Dealer_ID {
            get {
                return this.dealer_IDField;
            }
            set {
                this.dealer_IDField = value;
            }
        }
        
        /// <remarks/>
        public string Dealer_Name {
            get {
                return this.dealer_NameField;
            }
            set {
                this.dealer_NameField = value;
            }
        }
        
        /// <remarks/>
        public string RM_ID {
            get {
                return this.rM_IDField;
            }
            set {
                this.rM_IDField = value;
            }
        }
        
        /// <remarks/>
        public string RM_Name {
            get {
                return this.rM_NameField;
            }
            set {
                this.rM_NameField = value;
            }
        }
        
        /// <remarks/>
        public string Customer_ID {
            get {
                return this.customer_IDField;
            }
            set {
                this.customer_IDField = value;
            }
        }
        
        /// <remarks/>
        public string Customer_Name {
            get {
                return this.customer_NameField;
            }
            set {
                this.customer_NameField = value;
            }
        }
        
        /// <remarks/>
        public string User_Action {
            get {
                return this.user_ActionField;
            }
            set {
                this.user_ActionField = value;
            }
        }
        
        /// <remarks/>
        public string User_Prompt {
            get {
                return this.user_PromptField;
            }
            set {
                this.user_PromptField = value;
            }
        }
        
        /// <remarks/>
        public string Record_Status {
            get {
                return this.record_StatusField;
            }
            set {
                this.record_StatusField = value;
            }
        }
        
        /// <remarks/>
        public string Inserted_At {
            get {
                return this.inserted_AtField;
            }
            set {
                this.inserted_AtField = value;
            }
        }
        
        /// <remarks/>
        public string PI_Type1 {
            get {
                return this.pI_Type1Field;
            }
            set {
                this.pI_Type1Field = value;
            }
        }
        
        /// <remarks/>
        public string PI_Account1 {
            get {
                return this.pI_Account1Field;
            }
            set {
                this.pI_Account1Field = value;
            }
        }
        
        /// <remarks/>
        public string PI_Type2 {
            get {
                return this.pI_Type2Field;
            }
            set {
                this.pI_Type2Field = value;
            }
        }
        
        /// <remarks/>
        public string PI_Account2 {
            get {
                return this.pI_Account2Field;
            }
            set {
                this.pI_Account2Field = value;
            }
        }
        
        /// <remarks/>
        public string PI_Type3 {
            get {
                return this.pI_Type3Field;
            }
            set {
                this.pI_Type3Field = value;
            }
        }
        
        /// <remarks/>
        public string PI_Account3 {
            get {
                return this.pI_Account3Field;
            }
            set {
                this.pI_Account3Field = value;
            }
        }
        
        /// <remarks/>
        public string PI_Type4 {
            get {
                return this.pI_Type4Field;
            }
            set {
                this.pI_Type4Field = value;
            }
        }
        
        /// <remarks/>
        public string PI_Account4 {
            get {
                return this.pI_Account4Field;
            }
            set {
                this.pI_Account4Field = value;
            }
        }
        
        /// <remarks/>
        public string DealNum {
            get {
                return this.dealNumField;
            }
            set {
                this.dealNumField = value;
            }
        }
    }
}

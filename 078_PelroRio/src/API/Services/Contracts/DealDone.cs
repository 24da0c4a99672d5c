namespace API.Services.Contracts
{
    /// <summary>
    /// Contains properties required for Saving Deal
    /// </summary>
    public class DealDone
    {   

        #region Public Methods & Properties

        /// <summary>
        /// Gets or sets Acc_Ccy
        /// </summary>
        public string Acc_Ccy { get; set; }
        /// <summary>
        /// Gets or sets Acc_Unit
        /// </summary>
        public string Acc_Unit { get; set; }
        /// <summary>
        /// Gets or sets ActiveYN_Flag
        /// </summary>
        public string ActiveYN_Flag { get; set; }
        /// <summary>
        /// Gets or sets Alt_From
        /// </summary>
        public string Alt_From { get; set; }
        /// <summary>
        /// Gets or sets Alt_Ref
        /// </summary>
        public string Alt_Ref { get; set; }
        /// <summary>
        /// Gets or sets Alt_To
        /// </summary>
        public string Alt_To { get; set; }
        /// <summary>
        /// Gets or sets Alternate_Ccy1
        /// </summary>
        public string Alternate_Ccy1 { get; set; }
        /// <summary>
        /// Gets or sets Alternate_Ccy2
        /// </summary>
        public string Alternate_Ccy2 { get; set; }
        /// <summary>
        /// Gets or sets Alternate_Ccy3
        /// </summary>
        public string Alternate_Ccy3 { get; set; }
        /// <summary>
        /// Gets or sets Alternate_Ccy4
        /// </summary>
        public string Alternate_Ccy4 { get; set; }
        /// <summary>
        /// Gets or sets Alternate_Ccy5
        /// </summary>
        public string Alternate_Ccy5 { get; set; }
        /// <summary>
        /// Gets or sets Alternate_Ccy6
        /// </summary>
        public string Alternate_Ccy6 { get; set; }
        /// <summary>
        /// Gets or sets Base_Equivalent_Deposit_Amount
        /// </summary>
        public string Base_Equivalent_Deposit_Amount { get; set; }
        /// <summary>
        /// Gets or sets Base_Equivalent_Deposit_Amount_N
        /// </summary>
        public string Base_Equivalent_Deposit_Amount_N { get; set; }
        /// <summary>
        /// Gets or sets Base_Equivalent_Option_Amount
        /// </summary>
        public string Base_Equivalent_Option_Amount { get; set; }
        /// <summary>
        /// Gets or sets Base_Equivalent_Option_Amount_N
        /// </summary>
        public string Base_Equivalent_Option_Amount_N { get; set; }
        /// <summary>
        /// Gets or sets Base_Equivalent_Repayment1_Amount
        /// </summary>
        public string Base_Equivalent_Repayment1_Amount { get; set; }
        /// <summary>
        /// Gets or sets Base_Equivalent_Repayment2_Amount
        /// </summary>
        public string Base_Equivalent_Repayment2_Amount { get; set; }
        /// <summary>
        /// Gets or sets Base_FX_Rate
        /// </summary>
        public string Base_FX_Rate { get; set; }
        /// <summary>
        /// Gets or sets BC_MM_Spread_Amt
        /// </summary>
        public string BC_MM_Spread_Amt { get; set; }
        /// <summary>
        /// Gets or sets BC_Prem_Spread_Amt
        /// </summary>
        public string BC_Prem_Spread_Amt { get; set; }
        /// <summary>
        /// Gets or sets BC_RM_Spread_Amt
        /// </summary>
        public string BC_RM_Spread_Amt { get; set; }
        /// <summary>
        /// Gets or sets BC_TotalMarginAmount
        /// </summary>
        public string BC_TotalMarginAmount { get; set; }
        /// <summary>
        /// Gets or sets BestQuotedYld
        /// </summary>
        public string BestQuotedYld { get; set; }
        /// <summary>
        /// Gets or sets Board_Rate
        /// </summary>
        public string Board_Rate { get; set; }
        /// <summary>
        /// Gets or sets Book_ID
        /// </summary>
        public string Book_ID { get; set; }
        /// <summary>
        /// Gets or sets Book_Name
        /// </summary>
        public string Book_Name { get; set; }
        /// <summary>
        /// Gets or sets Broker_Code
        /// </summary>
        public string Broker_Code { get; set; }
        /// <summary>
        /// Gets or sets Brokerage_Amt
        /// </summary>
        public string Brokerage_Amt { get; set; }
        /// <summary>
        /// Gets or sets Brokerage_Ccy
        /// </summary>
        public string Brokerage_Ccy { get; set; }
        /// <summary>
        /// Gets or sets Btb_FX_Rate
        /// </summary>
        public string Btb_FX_Rate { get; set; }
        /// <summary>
        /// Gets or sets Btb_IR
        /// </summary>
        public string Btb_IR { get; set; }
        /// <summary>
        /// Gets or sets Call_Put_Flag
        /// </summary>
        public string Call_Put_Flag { get; set; }
        /// <summary>
        /// Gets or sets Carry_Cost_Amt
        /// </summary>
        public string Carry_Cost_Amt { get; set; }
        /// <summary>
        /// Gets or sets Carry_Cost_At
        /// </summary>
        public string Carry_Cost_At { get; set; }
        /// <summary>
        /// Gets or sets Carry_Cost_Ccy
        /// </summary>
        public string Carry_Cost_Ccy { get; set; }
        /// <summary>
        /// Gets or sets Ccy1_Amt
        /// </summary>
        public string Ccy1_Amt { get; set; }
        /// <summary>
        /// Gets or sets Ccy1_IR
        /// </summary>
        public string Ccy1_IR { get; set; }
        /// <summary>
        /// Gets or sets Ccy2_Amt
        /// </summary>
        public string Ccy2_Amt { get; set; }
        /// <summary>
        /// Gets or sets Ccy2_IR
        /// </summary>
        public string Ccy2_IR { get; set; }
        /// <summary>
        /// Gets or sets CcyPair_ID
        /// </summary>
        public string CcyPair_ID { get; set; }
        /// <summary>
        /// Gets or sets Child_Ref
        /// </summary>
        public string Child_Ref { get; set; }
        /// <summary>
        /// Gets or sets Closed_At
        /// </summary>
        public string Closed_At { get; set; }
        /// <summary>
        /// Gets or sets Closed_By
        /// </summary>
        public string Closed_By { get; set; }
        /// <summary>
        /// Gets or sets Completed_At
        /// </summary>
        public string Completed_At { get; set; }
        /// <summary>
        /// Gets or sets Completed_By
        /// </summary>
        public string Completed_By { get; set; }
        /// <summary>
        /// Gets or sets CounterParty
        /// </summary>
        public string CounterParty { get; set; }
        /// <summary>
        /// Gets or sets Current_Base_FX_Rate
        /// </summary>
        public string Current_Base_FX_Rate { get; set; }
        /// <summary>
        /// Gets or sets Current_Mkt_Spot
        /// </summary>
        public string Current_Mkt_Spot { get; set; }
        /// <summary>
        /// Gets or sets Current_Profit_Ccy2_Amt
        /// </summary>
        public string Current_Profit_Ccy2_Amt { get; set; }
        /// <summary>
        /// Gets or sets Current_Profit_USD
        /// </summary>
        public string Current_Profit_USD { get; set; }
        /// <summary>
        /// Gets or sets Cust_Name
        /// </summary>
        public string Cust_Name { get; set; }
        /// <summary>
        /// Gets or sets Cust_PAN
        /// </summary>
        public string Cust_PAN { get; set; }
        /// <summary>
        /// Gets or sets Customer_BookId
        /// </summary>
        public string Customer_BookId { get; set; }
        /// <summary>
        /// Gets or sets Customer_BookName
        /// </summary>
        public string Customer_BookName { get; set; }
        /// <summary>
        /// Gets or sets Customer_Yield
        /// </summary>
        public string Customer_Yield { get; set; }
        /// <summary>
        /// Gets or sets Daily_Accrual
        /// </summary>
        public string Daily_Accrual { get; set; }
        /// <summary>
        /// Gets or sets DC_MM_Spread_Amt
        /// </summary>
        public string DC_MM_Spread_Amt { get; set; }
        /// <summary>
        /// Gets or sets DC_Prem_Spread_Amt
        /// </summary>
        public string DC_Prem_Spread_Amt { get; set; }
        /// <summary>
        /// Gets or sets DC_RM_Spread_Amt
        /// </summary>
        public string DC_RM_Spread_Amt { get; set; }
        /// <summary>
        /// Gets or sets Deal_Amt
        /// </summary>
        public string Deal_Amt { get; set; }
        /// <summary>
        /// Gets or sets Deal_Book
        /// </summary>
        public string Deal_Book { get; set; }
        /// <summary>
        /// Gets or sets Deal_Branch
        /// </summary>
        public string Deal_Branch { get; set; }
        /// <summary>
        /// Gets or sets Deal_Class
        /// </summary>
        public string Deal_Class { get; set; }
        /// <summary>
        /// Gets or sets Deal_Country
        /// </summary>
        public string Deal_Country { get; set; }
        /// <summary>
        /// Gets or sets Deal_Customer
        /// </summary>
        public string Deal_Customer { get; set; }
        /// <summary>
        /// Gets or sets Deal_Dealer
        /// </summary>
        public string Deal_Dealer { get; set; }
        /// <summary>
        /// Gets or sets Deal_Dir
        /// </summary>
        public string Deal_Dir { get; set; }
        /// <summary>
        /// Gets or sets Deal_No
        /// </summary>
        public string Deal_No { get; set; }
        /// <summary>
        /// Gets or sets Deal_Number
        /// </summary>
        public string Deal_Number { get; set; }
        /// <summary>
        /// Gets or sets Deal_Pair
        /// </summary>
        public string Deal_Pair { get; set; }
        /// <summary>
        /// Gets or sets Deal_Product
        /// </summary>
        public string Deal_Product { get; set; }
        /// <summary>
        /// Gets or sets Deal_Rate
        /// </summary>
        public string Deal_Rate { get; set; }
        /// <summary>
        /// Gets or sets Deal_Remark1
        /// </summary>
        public string Deal_Remark1 { get; set; }
        /// <summary>
        /// Gets or sets Deal_Remark2
        /// </summary>
        public string Deal_Remark2 { get; set; }
        /// <summary>
        /// Gets or sets Deal_RM
        /// </summary>
        public string Deal_RM { get; set; }
        /// <summary>
        /// Gets or sets Deal_Status
        /// </summary>
        public string Deal_Status { get; set; }
        /// <summary>
        /// Gets or sets Deal_Type
        /// </summary>
        public string Deal_Type { get; set; }
        /// <summary>
        /// Gets or sets Deal_Type_Code
        /// </summary>
        public string Deal_Type_Code { get; set; }
        /// <summary>
        /// Gets or sets Deal_Vol
        /// </summary>
        public string Deal_Vol { get; set; }
        /// <summary>
        /// Gets or sets Debit_Acc1
        /// </summary>
        public string Debit_Acc1 { get; set; }
        /// <summary>
        /// Gets or sets Debit_Acc2
        /// </summary>
        public string Debit_Acc2 { get; set; }
        /// <summary>
        /// Gets or sets Debit_Acc3
        /// </summary>
        public string Debit_Acc3 { get; set; }
        /// <summary>
        /// Gets or sets Debit_Acc4
        /// </summary>
        public string Debit_Acc4 { get; set; }
        /// <summary>
        /// Gets or sets Debit_Acc5
        /// </summary>
        public string Debit_Acc5 { get; set; }
        /// <summary>
        /// Gets or sets Debit_Bank1
        /// </summary>
        public string Debit_Bank1 { get; set; }
        /// <summary>
        /// Gets or sets Debit_Bank2
        /// </summary>
        public string Debit_Bank2 { get; set; }
        /// <summary>
        /// Gets or sets Deleted_At
        /// </summary>
        public string Deleted_At { get; set; }
        /// <summary>
        /// Gets or sets Deleted_By
        /// </summary>
        public string Deleted_By { get; set; }
        /// <summary>
        /// Gets or sets Delta_Amount1
        /// </summary>
        public string Delta_Amount1 { get; set; }
        /// <summary>
        /// Gets or sets Delta_Amount2
        /// </summary>
        public string Delta_Amount2 { get; set; }
        /// <summary>
        /// Gets or sets Delta_Amt
        /// </summary>
        public string Delta_Amt { get; set; }
        /// <summary>
        /// Gets or sets Depo_Base_Pair_GO_Rate
        /// </summary>
        public string Depo_Base_Pair_GO_Rate { get; set; }
        /// <summary>
        /// Gets or sets Depo_Base_Pair_GO_YN
        /// </summary>
        public string Depo_Base_Pair_GO_YN { get; set; }
        /// <summary>
        /// Gets or sets Depo_From
        /// </summary>
        public string Depo_From { get; set; }
        /// <summary>
        /// Gets or sets Depo_IR
        /// </summary>
        public string Depo_IR { get; set; }
        /// <summary>
        /// Gets or sets Depo_Local_Pair_GO_Rate
        /// </summary>
        public string Depo_Local_Pair_GO_Rate { get; set; }
        /// <summary>
        /// Gets or sets Depo_Local_Pair_GO_YN
        /// </summary>
        public string Depo_Local_Pair_GO_YN { get; set; }
        /// <summary>
        /// Gets or sets Depo_To
        /// </summary>
        public string Depo_To { get; set; }
        /// <summary>
        /// Gets or sets Deposit_Days
        /// </summary>
        public string Deposit_Days { get; set; }
        /// <summary>
        /// Gets or sets DRM_BookId
        /// </summary>
        public string DRM_BookId { get; set; }
        /// <summary>
        /// Gets or sets DRM_BookName
        /// </summary>
        public string DRM_BookName { get; set; }
        /// <summary>
        /// Gets or sets Enhanced_Yield
        /// </summary>
        public string Enhanced_Yield { get; set; }
        /// <summary>
        /// Gets or sets Entered_At
        /// </summary>
        public string Entered_At { get; set; }
        /// <summary>
        /// Gets or sets Entered_By
        /// </summary>
        public string Entered_By { get; set; }
        /// <summary>
        /// Gets or sets EntityBaseCurrency
        /// </summary>
        public string EntityBaseCurrency { get; set; }
        /// <summary>
        /// Gets or sets EntityLocalCurrency
        /// </summary>
        public string EntityLocalCurrency { get; set; }
        /// <summary>
        /// Gets or sets Exercise_Type
        /// </summary>
        public string Exercise_Type { get; set; }
        /// <summary>
        /// Gets or sets Exotic_Type
        /// </summary>
        public string Exotic_Type { get; set; }
        /// <summary>
        /// Gets or sets Fixing_Date
        /// </summary>
        public string Fixing_Date { get; set; }
        /// <summary>
        /// Gets or sets Fwd_Days
        /// </summary>
        public string Fwd_Days { get; set; }
        /// <summary>
        /// Gets or sets FX_Ratio1
        /// </summary>
        public string FX_Ratio1 { get; set; }
        /// <summary>
        /// Gets or sets FX_Ratio2
        /// </summary>
        public string FX_Ratio2 { get; set; }
        /// <summary>
        /// Gets or sets FX_Ratio3
        /// </summary>
        public string FX_Ratio3 { get; set; }
        /// <summary>
        /// Gets or sets FX_Ratio4
        /// </summary>
        public string FX_Ratio4 { get; set; }
        /// <summary>
        /// Gets or sets FX_Ratio5
        /// </summary>
        public string FX_Ratio5 { get; set; }
        /// <summary>
        /// Gets or sets FX_Ratio6
        /// </summary>
        public string FX_Ratio6 { get; set; }
        /// <summary>
        /// Gets or sets GO_Hedge_Direction
        /// </summary>
        public string GO_Hedge_Direction { get; set; }
        /// <summary>
        /// Gets or sets GO_IR1
        /// </summary>
        public string GO_IR1 { get; set; }
        /// <summary>
        /// Gets or sets GO_IR2
        /// </summary>
        public string GO_IR2 { get; set; }
        /// <summary>
        /// Gets or sets GO_LCY_Pair_YN
        /// </summary>
        public string GO_LCY_Pair_YN { get; set; }
        /// <summary>
        /// Gets or sets GO_RCY_Pair_YN
        /// </summary>
        public string GO_RCY_Pair_YN { get; set; }
        /// <summary>
        /// Gets or sets Good_Order_Spot_Rate
        /// </summary>
        public string Good_Order_Spot_Rate { get; set; }
        /// <summary>
        /// Gets or sets Good_Order_Strike_Rate
        /// </summary>
        public string Good_Order_Strike_Rate { get; set; }
        /// <summary>
        /// Gets or sets GoodOrderCCY1
        /// </summary>
        public string GoodOrderCCY1 { get; set; }
        /// <summary>
        /// Gets or sets GoodOrderCCY2
        /// </summary>
        public string GoodOrderCCY2 { get; set; }
        /// <summary>
        /// Gets or sets GoodOrderPair
        /// </summary>
        public string GoodOrderPair { get; set; }
        /// <summary>
        /// Gets or sets GoodOrderYN
        /// </summary>
        public string GoodOrderYN { get; set; }
        /// <summary>
        /// Gets or sets Hedge_Misc1
        /// </summary>
        public string Hedge_Misc1 { get; set; }
        /// <summary>
        /// Gets or sets Hedge_Misc2
        /// </summary>
        public string Hedge_Misc2 { get; set; }
        /// <summary>
        /// Gets or sets Hedge_Misc3
        /// </summary>
        public string Hedge_Misc3 { get; set; }
        /// <summary>
        /// Gets or sets Hedge_Misc4
        /// </summary>
        public string Hedge_Misc4 { get; set; }
        /// <summary>
        /// Gets or sets Hedge_Misc5
        /// </summary>
        public string Hedge_Misc5 { get; set; }
        /// <summary>
        /// Gets or sets Hedge_Remark
        /// </summary>
        public string Hedge_Remark { get; set; }
        /// <summary>
        /// Gets or sets Hybrid_Source_Screen
        /// </summary>
        public string Hybrid_Source_Screen { get; set; }
        /// <summary>
        /// Gets or sets LC_MM_Spread_Amt
        /// </summary>
        public string LC_MM_Spread_Amt { get; set; }
        /// <summary>
        /// Gets or sets LC_Prem_Spread_Amt
        /// </summary>
        public string LC_Prem_Spread_Amt { get; set; }
        /// <summary>
        /// Gets or sets LC_RM_Spread_Amt
        /// </summary>
        public string LC_RM_Spread_Amt { get; set; }
        /// <summary>
        /// Gets or sets LC_TotalMarginAmount
        /// </summary>
        public string LC_TotalMarginAmount { get; set; }
        /// <summary>
        /// Gets or sets LCY_To_RCY_Divide_Multiply
        /// </summary>
        public string LCY_To_RCY_Divide_Multiply { get; set; }
        /// <summary>
        /// Gets or sets LCY_USD_Hedge_Buy_Sell
        /// </summary>
        public string LCY_USD_Hedge_Buy_Sell { get; set; }
        /// <summary>
        /// Gets or sets LCY_USD_Pair
        /// </summary>
        public string LCY_USD_Pair { get; set; }
        /// <summary>
        /// Gets or sets LCY_USD_Position
        /// </summary>
        public string LCY_USD_Position { get; set; }
        /// <summary>
        /// Gets or sets LCY_USD_Rate
        /// </summary>
        public string LCY_USD_Rate { get; set; }
        /// <summary>
        /// Gets or sets Local_Equivalent_Deposit_Amount
        /// </summary>
        public string Local_Equivalent_Deposit_Amount { get; set; }
        /// <summary>
        /// Gets or sets Local_Equivalent_Option_Amount
        /// </summary>
        public string Local_Equivalent_Option_Amount { get; set; }
        /// <summary>
        /// Gets or sets Local_Equivalent_Repayment1_Amount
        /// </summary>
        public string Local_Equivalent_Repayment1_Amount { get; set; }
        /// <summary>
        /// Gets or sets Local_Equivalent_Repayment2_Amount
        /// </summary>
        public string Local_Equivalent_Repayment2_Amount { get; set; }
        /// <summary>
        /// Gets or sets Lower_Barrier
        /// </summary>
        public string Lower_Barrier { get; set; }
        /// <summary>
        /// Gets or sets Margin_IN_USD
        /// </summary>
        public string Margin_IN_USD { get; set; }
        /// <summary>
        /// Gets or sets Margin_Per_Annum
        /// </summary>
        public string Margin_Per_Annum { get; set; }
        /// <summary>
        /// Gets or sets Match_Ref
        /// </summary>
        public string Match_Ref { get; set; }
        /// <summary>
        /// Gets or sets Matched_Amt
        /// </summary>
        public string Matched_Amt { get; set; }
        /// <summary>
        /// Gets or sets Maturity_Date
        /// </summary>
        public string Maturity_Date { get; set; }
        /// <summary>
        /// Gets or sets Misc_Date1
        /// </summary>
        public string Misc_Date1 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Date2
        /// </summary>
        public string Misc_Date2 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Date3
        /// </summary>
        public string Misc_Date3 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Date4
        /// </summary>
        public string Misc_Date4 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Date5
        /// </summary>
        public string Misc_Date5 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Long1
        /// </summary>
        public string Misc_Long1 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Long2
        /// </summary>
        public string Misc_Long2 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Long3
        /// </summary>
        public string Misc_Long3 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Long4
        /// </summary>
        public string Misc_Long4 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Long5
        /// </summary>
        public string Misc_Long5 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Short1
        /// </summary>
        public string Misc_Short1 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Short12
        /// </summary>
        public string Misc_Short12 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Short2
        /// </summary>
        public string Misc_Short2 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Short3
        /// </summary>
        public string Misc_Short3 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Short4
        /// </summary>
        public string Misc_Short4 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Short5
        /// </summary>
        public string Misc_Short5 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Short7
        /// </summary>
        public string Misc_Short7 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Short8
        /// </summary>
        public string Misc_Short8 { get; set; }
        /// <summary>
        /// Gets or sets Misc_Short9
        /// </summary>
        public string Misc_Short9 { get; set; }
        /// <summary>
        /// Gets or sets Mkt_Fwd
        /// </summary>
        public string Mkt_Fwd { get; set; }
        /// <summary>
        /// Gets or sets Mkt_Prem
        /// </summary>
        public string Mkt_Prem { get; set; }
        /// <summary>
        /// Gets or sets Mkt_Pts
        /// </summary>
        public string Mkt_Pts { get; set; }
        /// <summary>
        /// Gets or sets Mkt_Spot
        /// </summary>
        public string Mkt_Spot { get; set; }
        /// <summary>
        /// Gets or sets MM_Spread
        /// </summary>
        public string MM_Spread { get; set; }
        /// <summary>
        /// Gets or sets MMIntAmt1
        /// </summary>
        public string MMIntAmt1 { get; set; }
        /// <summary>
        /// Gets or sets MMIntAmt2
        /// </summary>
        public string MMIntAmt2 { get; set; }
        /// <summary>
        /// Gets or sets Mtm_At
        /// </summary>
        public string Mtm_At { get; set; }
        /// <summary>
        /// Gets or sets Mtm_Current
        /// </summary>
        public string Mtm_Current { get; set; }
        /// <summary>
        /// Gets or sets Mtm_Previous
        /// </summary>
        public string Mtm_Previous { get; set; }
        /// <summary>
        /// Gets or sets Notional_Ccy2
        /// </summary>
        public string Notional_Ccy2 { get; set; }
        /// <summary>
        /// Gets or sets Notional_USD_Eqv
        /// </summary>
        public string Notional_USD_Eqv { get; set; }
        /// <summary>
        /// Gets or sets Option_Cut
        /// </summary>
        public string Option_Cut { get; set; }
       
        /// <summary>
        /// Gets or sets Option_Days
        /// </summary>
        public string Option_Days { get; set; }
        /// <summary>
        /// Gets or sets Option_Notional_Basic
        /// </summary>
        public string Option_Notional_Basic { get; set; }
        /// <summary>
        /// Gets or sets Option_Type
        /// </summary>
        public string Option_Type { get; set; }
        /// <summary>
        /// Gets or sets Delta
        /// </summary>
        public string Delta { get; set; }
        /// <summary>
        /// Gets or sets OptionExportReady_YN
        /// </summary>
        public string OptionExportReady_YN { get; set; }
        /// <summary>
        /// Gets or sets OptionMXExport_YN
        /// </summary>
        public string OptionMXExport_YN { get; set; }
        /// <summary>
        /// Gets or sets OptPremAmt1
        /// </summary>
        public string OptPremAmt1 { get; set; }
        /// <summary>
        /// Gets or sets OptPremAmt2
        /// </summary>
        public string OptPremAmt2 { get; set; }
        /// <summary>
        /// Gets or sets Order_Ref
        /// </summary>
        public string Order_Ref { get; set; }
        /// <summary>
        /// Gets or sets Ordinary_Interest_Amount
        /// </summary>
        public string Ordinary_Interest_Amount { get; set; }
        /// <summary>
        /// Gets or sets OriginalRM_Spread
        /// </summary>
        public string OriginalRM_Spread { get; set; }
        /// <summary>
        /// Gets or sets Parent_Code
        /// </summary>
        public string Parent_Code { get; set; }
        /// <summary>
        /// Gets or sets Parent_Deal_Num
        /// </summary>
        public string Parent_Deal_Num { get; set; }
        /// <summary>
        /// Gets or sets Parent_Ref
        /// </summary>
        public string Parent_Ref { get; set; }
        /// <summary>
        /// Gets or sets Pnl_Realised
        /// </summary>
        public string Pnl_Realised { get; set; }
        /// <summary>
        /// Gets or sets Pnl_Unrealised
        /// </summary>
        public string Pnl_Unrealised { get; set; }
        /// <summary>
        /// Gets or sets PPlusOrdinaryInterest
        /// </summary>
        public string PPlusOrdinaryInterest { get; set; }
        /// <summary>
        /// Gets or sets Pre_Hedge_External_Ref
        /// </summary>
        public string Pre_Hedge_External_Ref { get; set; }
        /// <summary>
        /// Gets or sets Pre_Hedge_YN
        /// </summary>
        public string Pre_Hedge_YN { get; set; }
        /// <summary>
        /// Gets or sets Prem_Ccy2_Amt
        /// </summary>
        public string Prem_Ccy2_Amt { get; set; }
        /// <summary>
        /// Gets or sets Prem_Pts
        /// </summary>
        public string Prem_Pts { get; set; }
        /// <summary>
        /// Gets or sets Prem_Spread
        /// </summary>
        public string Prem_Spread { get; set; }
        /// <summary>
        /// Gets or sets Premium_Payable
        /// </summary>
        public string Premium_Payable { get; set; }
        /// <summary>
        /// Gets or sets Premium_Per_Annum
        /// </summary>
        public string Premium_Per_Annum { get; set; }
        /// <summary>
        /// Gets or sets Pricing_Ref1
        /// </summary>
        public string Pricing_Ref1 { get; set; }
        /// <summary>
        /// Gets or sets Pricing_Ref2
        /// </summary>
        public string Pricing_Ref2 { get; set; }
        /// <summary>
        /// Gets or sets Product_Type
        /// </summary>
        public string Product_Type { get; set; }
        /// <summary>
        /// Gets or sets Profit_Ccy2_Amt
        /// </summary>
        public string Profit_Ccy2_Amt { get; set; }
        /// <summary>
        /// Gets or sets Profit_Centre
        /// </summary>
        public string Profit_Centre { get; set; }
        /// <summary>
        /// Gets or sets Profit_Pts
        /// </summary>
        public string Profit_Pts { get; set; }
        /// <summary>
        /// Gets or sets Profit_USD
        /// </summary>
        public string Profit_USD { get; set; }
        /// <summary>
        /// Gets or sets RCY_USD_Hedge_Buy_Sell
        /// </summary>
        public string RCY_USD_Hedge_Buy_Sell { get; set; }
        /// <summary>
        /// Gets or sets RCY_USD_Pair
        /// </summary>
        public string RCY_USD_Pair { get; set; }
        /// <summary>
        /// Gets or sets RCY_USD_Position
        /// </summary>
        public string RCY_USD_Position { get; set; }
        /// <summary>
        /// Gets or sets RCY_USD_Rate
        /// </summary>
        public string RCY_USD_Rate { get; set; }
        /// <summary>
        /// Gets or sets Reason_Code
        /// </summary>
        public string Reason_Code { get; set; }
        /// <summary>
        /// Gets or sets Remark_Customer
        /// </summary>
        public string Remark_Customer { get; set; }
        /// <summary>
        /// Gets or sets Remark_Dealer
        /// </summary>
        public string Remark_Dealer { get; set; }
        /// <summary>
        /// Gets or sets Remark_RM
        /// </summary>
        public string Remark_RM { get; set; }
        /// <summary>
        /// Gets or sets Result_Bid_Ask
        /// </summary>
        public string Result_Bid_Ask { get; set; }
        /// <summary>
        /// Gets or sets RFQ_No
        /// </summary>
        public string RFQ_No { get; set; }
        /// <summary>
        /// Gets or sets RM_Id
        /// </summary>
        public string RM_Id { get; set; }
        /// <summary>
        /// Gets or sets RM_Name
        /// </summary>
        public string RM_Name { get; set; }
        /// <summary>
        /// Gets or sets RM_Spread
        /// </summary>
        public string RM_Spread { get; set; }
        /// <summary>
        /// Gets or sets Rollover_Root
        /// </summary>
        public string Rollover_Root { get; set; }
        /// <summary>
        /// Gets or sets SaveAdditionalFields
        /// </summary>
        public string SaveAdditionalFields { get; set; }
        /// <summary>
        /// Gets or sets Security_Code
        /// </summary>
        public string Security_Code { get; set; }
        /// <summary>
        /// Gets or sets Security_Price
        /// </summary>
        public string Security_Price { get; set; }
        /// <summary>
        /// Gets or sets Security_Yield
        /// </summary>
        public string Security_Yield { get; set; }
        /// <summary>
        /// Gets or sets Solicited_Flag
        /// </summary>
        public string Solicited_Flag { get; set; }
        /// <summary>
        /// Gets or sets Source_System
        /// </summary>
        public string Source_System { get; set; }
        /// <summary>
        /// Gets or sets Spot_Date
        /// </summary>
        public string Spot_Date { get; set; }
        /// <summary>
        /// Gets or sets TaxAmt
        /// </summary>
        public string TaxAmt { get; set; }
        /// <summary>
        /// Gets or sets Total_Yield
        /// </summary>
        public string Total_Yield { get; set; }
        /// <summary>
        /// Gets or sets TotalMarginAmount
        /// </summary>
        public string TotalMarginAmount { get; set; }
        /// <summary>
        /// Gets or sets Underlying_Contract
        /// </summary>
        public string Underlying_Contract { get; set; }
        /// <summary>
        /// Gets or sets Underlying_Text
        /// </summary>
        public string Underlying_Text { get; set; }
        /// <summary>
        /// Gets or sets Underlying_Type
        /// </summary>
        public string Underlying_Type { get; set; }
        /// <summary>
        /// Gets or sets Updated_At
        /// </summary>
        public string Updated_At { get; set; }
        /// <summary>
        /// Gets or sets Updated_By
        /// </summary>
        public string Updated_By { get; set; }
        /// <summary>
        /// Gets or sets Upper_Barrier
        /// </summary>
        public string Upper_Barrier { get; set; }
        /// <summary>
        /// Gets or sets USD_Equivalent_Delta_Amount
        /// </summary>
        public string USD_Equivalent_Delta_Amount { get; set; }
        /// <summary>
        /// Gets or sets Value_Date
        /// </summary>
        public string Value_Date { get; set; }
        /// <summary>
        /// Gets or sets Verified_At
        /// </summary>
        public string Verified_At { get; set; }
        /// <summary>
        /// Gets or sets Verified_By
        /// </summary>
        public string Verified_By { get; set; }
        /// <summary>
        /// Gets or sets Version_No
        /// </summary>
        public string Version_No { get; set; }
        /// <summary>
        /// Gets or sets Window_End_Date
        /// </summary>
        public string Window_End_Date { get; set; }
        /// <summary>
        /// Gets or sets Window_Start_Date
        /// </summary>
        public string Window_Start_Date { get; set; }
        /// <summary>
        /// Gets or sets External_Ref_No
        /// </summary>
        public string External_Ref_No { get; set; }
        /// <summary>
        /// Gets or sets BusinessDate
        /// </summary>
        public string BusinessDate { get; set; }
        /// <summary>
        /// Gets or sets LocalDateTime
        /// </summary>
        public string LocalDateTime { get; set; }
        /// <summary>
        /// Gets or sets CashFlowCR
        /// </summary>
        public string CashFlowCR { get; set; }
        /// <summary>
        /// Gets or sets CashFlowDR
        /// </summary>
        public string CashFlowDR { get; set; }
        /// <summary>
        /// Gets or sets FeedCustomerDeal_RN
        /// </summary>
        public string FeedCustomerDeal_RN { get; set; }
        /// <summary>
        /// Gets or sets Debit_Account1
        /// </summary>
        public string Debit_Account1 { get; set; }
        /// <summary>
        /// Gets or sets Vega_Value
        /// </summary>
        public string Vega_Value { get; set; }
        /// <summary>
        /// Gets or sets Gamma_Value
        /// </summary>
        public string Gamma_Value { get; set; }
        /// <summary>
        /// Gets or sets Theta_Value
        /// </summary>
        public string Theta_Value { get; set; }
        /// <summary>
        /// Gets or sets Rho_Value
        /// </summary>
        public string Rho_Value { get; set; }
        /// <summary>
        /// Gets or sets Static_Field1
        /// </summary> 
        public string Static_Field1 { get; set; }

        /// <summary>
        /// Gets or sets DHI_Export_Ready_YN
        /// </summary>
        public string DHI_Export_Ready_YN { get; set; }

        /// <summary>
        /// Gets or sets DI_DHI_SpotRate
        /// </summary>
        public string DI_DHI_SpotRate { get; set; }

        /// <summary>
        /// Gets or sets DFM_DHI_SpotRate
        /// </summary>
        public string DFM_DHI_SpotRate { get; set; }
        /// <summary>
        /// Gets or sets DI_DHU_Ccy1_Amount
        /// </summary>
        public string DI_DHU_Ccy1_Amount { get; set; }

        /// <summary>
        /// Gets or sets DFM_DHU_Ccy1_Amount
        /// </summary>
        public string DFM_DHU_Ccy1_Amount { get; set; }



        /// <summary>
        /// Gets or sets DI_OPB2B_Deal_Dir
        /// </summary>
        public string DI_OPB2B_Deal_Dir { get; set; }
        /// <summary>
        /// Gets or sets DFM_OPB2B_Deal_Dir
        /// </summary>
        public string DFM_OPB2B_Deal_Dir { get; set; }

        /// <summary>
        /// Gets or sets DI_OPB2B_Prem_Ccy
        /// </summary>
        public string DI_OPB2B_Prem_Ccy { get; set; }

        /// <summary>
        /// Gets or sets DFM_OPB2B_Prem_Ccy
        /// </summary>
        public string DFM_OPB2B_Prem_Ccy { get; set; }


        /// <summary>
        /// Gets or sets DI_DHISPT_Deal_Dir
        /// </summary>
        public string DI_DHISPT_Deal_Dir { get; set; }

        /// <summary>
        /// Gets or sets DFM_DHISPT_Deal_Dir
        /// </summary>
        public string DFM_DHISPT_Deal_Dir { get; set; }

        /// <summary>
        /// Gets or sets DI_B2C_CounterpartyName
        /// </summary>
        public string DI_B2C_CounterpartyName { get; set; }

        /// <summary>
        /// Gets or sets DFM_B2C_CounterpartyName
        /// </summary>
        public string DFM_B2C_CounterpartyName { get; set; }

        /// <summary>
        /// Gets or sets DI_DHUSPT_Deal_Dir
        /// </summary>
        public string DI_DHUSPT_Deal_Dir { get; set; }

        /// <summary>
        /// Gets or sets DFM_DHUSPT_Deal_Dir
        /// </summary>
        public string DFM_DHUSPT_Deal_Dir { get; set; }
        /// <summary>
        /// Gets or sets Vega_Value_Amt
        /// </summary> 
        public string Vega_Value_Amt { get; set; }


        /// <summary>
        /// Gets or sets Gamma_Value_Amt
        /// </summary>
        public string Gamma_Value_Amt { get; set; }


        /// <summary>
        /// Gets or sets Theta_Value_Amt
        /// </summary>
        public string Theta_Value_Amt { get; set; }

        /// <summary>
        /// Gets or sets Rho_Value_Amt
        /// </summary>
        public string Rho_Value_Amt { get; set; }

        /// <summary>
        /// Gets or sets Total_Premium
        /// </summary>
        public string Total_Premium { get; set; }

        /// <summary>
        /// Gets or sets Premium_Receivable
        /// </summary>
        public string Premium_Receivable { get; set; }

        /// <summary>
        /// Gets or sets DI_DHU_Exported_YN
        /// </summary>
        public string DI_DHU_Exported_YN { get; set; }

        /// <summary>
        /// Gets or sets  DI_DHI_Export_Ready_YN
        /// </summary>
        public string DI_DHI_Export_Ready_YN { get; set; }

        /// <summary>
        /// Gets or sets  DFM_DHI_Export_Ready_YN
        /// </summary>
        public string DFM_DHI_Export_Ready_YN { get; set; }

        /// <summary>
        /// Gets or sets  Product_Id
        /// </summary>
        public string Product_Id { get; set; }

        /// <summary>
        /// Gets or sets  OriginalMktPremium
        /// </summary>
        public string OriginalMktPremium { get; set; }

        /// <summary>
        /// Gets or sets  New_To_DCI
        /// </summary>
        public string New_To_DCI { get; set; }

        /// <summary>
        /// Gets or sets BreakEvenRate
        /// </summary>
        public string BreakEvenRate{ get; set; }

        /// <summary>
        /// Gets or sets  PI_Type1
        /// </summary>
        public string PI_Type1 { get; set; }

        /// <summary>
        /// Gets or sets  PI_Account1
        /// </summary>
        public string PI_Account1 { get; set; }

        /// <summary>
        /// Gets or sets  PI_Type2
        /// </summary>
        public string PI_Type2 { get; set; }

        /// <summary>
        /// Gets or sets  PI_Account2
        /// </summary>
        public string PI_Account2 { get; set; }

        /// <summary>
        /// Gets or sets  PI_Type3
        /// </summary>
        public string PI_Type3 { get; set; }

        /// <summary>
        /// Gets or sets  PI_Account3
        /// </summary>
        public string PI_Account3 { get; set; }

        /// <summary>
        /// Gets or sets  PI_Type4
        /// </summary>
        public string PI_Type4 { get; set; }

        /// <summary>
        /// Gets or sets  PI_Account4
        /// </summary>
        public string PI_Account4 { get; set; }

        /// <summary>
        /// Gets or sets  PI_Type5
        /// </summary>
        public string PI_Type5 { get; set; }

        /// <summary>
        /// Gets or sets  PI_Account5
        /// </summary>
        public string PI_Account5 { get; set; }

        /// <summary>
        /// Gets or sets  Value_Days_Type
        /// </summary>
        public string Value_Days_Type { get; set; }

        /// <summary>
        /// Gets or sets  PrincipalProtected_YN
        /// </summary>
        public string PrincipalProtected_YN { get; set; }

        /// <summary>
        /// Gets or sets  Principal_Protection_Cost
        /// </summary>
        public string Principal_Protection_Cost { get; set; }

        /// <summary>
        /// Gets or sets  Actual_RM_Margin_Pct
        /// </summary>
        public string Actual_RM_Margin_Pct { get; set; }

        /// <summary>
        /// Gets or sets  Principal_Protection_Pct
        /// </summary>
        public string Principal_Protection_Pct { get; set; }

        /// <summary>
        /// Gets or sets  Principal_Protection_Cost_Amt
        /// </summary>
        public string Principal_Protection_Cost_Amt { get; set; }

        /// <summary>
        /// Gets or sets  GoodOrderStrikeRate_FS
        /// </summary>
        public string GoodOrderStrikeRate_FS { get; set; }

        /// <summary>
        /// Gets or sets  DC_Actual_RM_Margin_Amt
        /// </summary>
        public string DC_Actual_RM_Margin_Amt { get; set; }

        /// <summary>
        /// Gets or sets  BC_Actual_RM_Margin_Amt
        /// </summary>
        public string BC_Actual_RM_Margin_Amt { get; set; }

        /// <summary>
        /// Gets or sets  Notional_FS
        /// </summary>
        public string Notional_FS { get; set; }

        /// <summary>
        /// Gets or sets  InterestAmount_FS
        /// </summary>
        public string InterestAmount_FS { get; set; }

        /// <summary>
        /// Gets or sets  OrdinaryIntAmount_FS
        /// </summary>
        public string OrdinaryIntAmount_FS { get; set; }

        /// <summary>
        /// Gets or sets  RepaymentFS
        /// </summary>
        public string RepaymentFS { get; set; }

        /// <summary>
        /// Gets or sets  MktPrem_FS_BankBuy_Option
        /// </summary>
        public string MktPrem_FS_BankBuy_Option { get; set; }

        /// <summary>
        /// Gets or sets  MktPrem_FS_BankSell_Option
        /// </summary>
        public string MktPrem_FS_BankSell_Option { get; set; }

        /// <summary>
        /// Gets or sets  FX_Product_Type
        /// </summary>
        public string FX_Product_Type { get; set; }


        /// <summary>
        /// Gets or sets  FX_Internal_Product_Type
        /// </summary>
        public string FX_Internal_Product_Type { get; set; }

        /// <summary>
        /// Gets or sets  FX_Far_Strike_Flag_YN
        /// </summary>
        public string FX_Far_Strike_Flag_YN { get; set; }

        /// <summary>
        /// Gets or sets  FX_Far_Strike
        /// </summary>
        public string FX_Far_Strike { get; set; }

        /// <summary>
        /// Gets or sets  Ccy3_Amt
        /// </summary>
        public string Ccy3_Amt { get; set; }

        /// <summary>
        /// Gets or sets  PremiumReceivable_FS
        /// </summary>
        public string PremiumReceivable_FS { get; set; }

        /// <summary>
        /// Gets or sets  PremiumPayable_FS
        /// </summary>
        public string PremiumPayable_FS { get; set; }

        /// <summary>
        /// Gets or sets  Repayment1_AfterTax_NonRounded
        /// </summary>
        public string Repayment1_AfterTax_NonRounded { get; set; }

        /// <summary>
        /// Gets or sets  Repayment2_AfterTax_NonRounded
        /// </summary>

        public string Repayment2_AfterTax_NonRounded { get; set; }

        /// <summary>
        /// Gets or sets  DepoCcyMetalYN
        /// </summary>
        public string DepoCcyMetalYN { get; set; }

        /// <summary>
        /// Gets or sets  AltCcyMetalYN
        /// </summary>
        public string AltCcyMetalYN { get; set; }

        /// <summary>
        /// Gets or sets  Customer_Tax_Status
        /// </summary>
        public string Customer_Tax_Status { get; set; }

        /// <summary>
        /// Gets or sets  FX_Far_Strike_NonRounded
        /// </summary>
        public string FX_Far_Strike_NonRounded { get; set; }

        /// <summary>
        /// Gets or sets  Soft_Tenor
        /// </summary>
        public string Soft_Tenor { get; set; }

        #endregion Public Methods & Properties
    }
}

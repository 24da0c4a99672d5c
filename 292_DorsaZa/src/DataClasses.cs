/*
 * Defines plain data holders, nested inside DataClasses, for a request-for-quote record, its tax
 * settings, per-customer tax entries and tower range figures. None of the types has methods beyond
 * a constructor that gives fields starting values. Callers create an instance, fill its public
 * fields directly, and read them back elsewhere. There is no validation, parsing or shared state,
 * so every check on format or range falls to the code that fills or reads these objects.
 */
using System;
using System.Web;

namespace DorsaZa
{
    /// <summary>
    /// Has no members of its own and only groups the nested classes, so outside code refers to them
    /// by qualified names such as DataClasses.RFQDataEntry or DataClasses.TaxDetails.
    /// </summary>
    public class DataClasses
    {
        /// <summary>
        /// Holds one quote request as a flat set of public fields; because it derives from
        /// PelroRioAppMain, creating an instance runs that base class's parameterless constructor
        /// before the body below.
        /// </summary>
        public class RFQDataEntry : PelroRioAppMain
        {
            /// <summary>
            /// Every value here is a string, including rates, amounts, day counts, percentages and
            /// dates, so conversion and format rules belong to the code that writes and reads them.
            /// The trailing = "" initializer applies only to RFQ_Mkt_Prem_Amt1, the last name in
            /// this list, not to the whole declaration.
            /// </summary>
            public string RFQ_ID, Login_ID, Quoted_At, Valid_Till, Saved_At, Deposit_Ccy, Alternate_Ccy,
                Strike_Rate, Spot_Rate, Input_Tenure, Deposit_Days, Option_Class, Input_Principal, Principal_Amt,
                Enhanced_Yield_PA, Tax_Rate_PC, Tax_Amt, Default_Spread_YN, Spread_PA, Spread_Amt, Remark_Txt,
                RM_Remark, Dealer_Remark, Pricing_Remarks, PageMode, Target_Solve_Field,
                Deal_Pair, Option_Start_Date, Option_Expiry_Date, Deposit_Start_Date, Deposit_End_Date,
                IR1_Call_Ccy_PA, IR2_Put_Ccy_PA, Volatility_PA, Premium_PC, Delta_PC, Delta_Amt, Delta_GO_LCY_Amt,
                Delta_USD_Amt, Deposit_USD_Amt, Option_USD_Amt, Profit_USD_Amt, Board_Rate_PA, Option_Days,
                Repayment1_Amt, Repayment2_Amt, Internal_Cost_PA, Entity_Name, Entity_ID,
                Book_Name, Book_ID, Dealer_Name, Dealer_ID, RM_Name, RM_ID, Customer_Name, Customer_ID,
                User_Action, User_Prompt, Record_Status, Acknowledged_By, Acknowledged_At, Authorised_By, Authorised_At,
                RFQ_Misc1, RFQ_Misc2, RFQ_Misc3, RFQ_Misc4, RFQ_Misc5, inserted_at, GoodOrderYN, PI_Type1, PI_Account1, PI_Type2, PI_Account2, PI_Type3, PI_Account3, PI_Type4, PI_Account4, RFQ_RM_Name, dealnum,
                delta_GO_RCY_AMT, GoodOrder_Ccy1, GoodOrder_Ccy2, GoodOrderLabel,
                UnderlyingPair, OptionUpperBarrier, OptionLowerBarrier, OptionNotional,
                Value_Days_Type, Price_Provider_Id,
                Product_Id, Product_Code,
                RFQ_Deal_Dir, DR_CashFlow_Transaction_Reference_DR, DR_CashFlow_Transaction_Reference_CR, RFQ_Mkt_Fwd, RFQ_Fully_Funded, OfficerCode, OfficerName, OfficerLocation,
                RFQ_Status, AllowableAUMPercentage, AUMAmount,
                OptionCut, Customer_BookName, BestPriceLog, Exotic_Code, Exotic_LongName,
                TemplateId, PremiumConvention, CptyPremiumInPips, CustPremiumInPips, SpreadInPips, PremiumCcy, CustomrePremiumPct, CustomrePremiumAmt, RFQ_Option_Type,
                RFQ_KI_Price, RFQ_KO_Price, RFQ_KI_Style, RFQ_KO_Style, RFQ_Exercise_Style, CptyPremium, CptyPremiumAmt1, CptyPremiumAmt2, PP_AvailableLimitDetails, Note_Master_Id
                , ContractSummary, PMRemark, CptyPayReceiveDir, CustPayReceiveDir, ParentRFQNumber, MinimumStrikeRate, MaximumStrikeRate, PutMinimumStrikeRate, PutMaximumStrikeRate, RFQ_Price_Provider_ID,
                LHS_Pair, LHS_Spot_Date, LHS_Value_Date, LHS_Fixing_Date, LHS_Maturity_Date,
                RHS_Pair, RHS_Spot_Date, RHS_Value_Date, RHS_Fixing_Date, RHS_Maturity_Date,
                CAI_ID, ClientType, InterestAmountDepo, InterestAmountAlt, SegmentId,
                IAS_UniqueRequestID, IAS_ResponseStatus, IAS_ResponsePlanId, IAS_ResponseSignedDate, IAS_ResponseMessage,
                PrincipalProtected_YN, SpotDate, RFQ_Mkt_Prem_Amt1 = "";

            /// <summary>
            /// Sets each field it names to an empty string, so those fields read as "" rather than
            /// null on a new instance. The field initializer for RFQ_Mkt_Prem_Amt1 has already run
            /// before this body starts.
            /// </summary>
            public RFQDataEntry()
            {
                RFQ_ID = "";
                Login_ID = "";
                Quoted_At = "";
                Valid_Till = "";
                Saved_At = "";
                Deposit_Ccy = "";
                Alternate_Ccy = "";
                Strike_Rate = "";
                Spot_Rate = "";
                Input_Tenure = "";
                Deposit_Days = "";
                Option_Class = "";
                Input_Principal = "";
                Principal_Amt = "";
                Enhanced_Yield_PA = "";
                Tax_Rate_PC = "";
                Tax_Amt = "";
                Default_Spread_YN = "";
                Spread_PA = "";
                Spread_Amt = "";
                Remark_Txt = "";
                Target_Solve_Field = "";
                Deal_Pair = "";
                Option_Start_Date = "";
                Option_Expiry_Date = "";
                Deposit_Start_Date = "";
                Deposit_End_Date = "";
                IR1_Call_Ccy_PA = "";
                IR2_Put_Ccy_PA = "";
                Volatility_PA = "";
                Premium_PC = "";
                Delta_PC = "";
                Delta_Amt = "";
                Delta_GO_LCY_Amt = "";
                Delta_USD_Amt = "";
                Deposit_USD_Amt = "";
                Option_USD_Amt = "";
                Profit_USD_Amt = "";
                Board_Rate_PA = "";
                Option_Days = "";
                Repayment1_Amt = "";
                Repayment2_Amt = "";
                Internal_Cost_PA = "";
                Entity_Name = "";
                Entity_ID = "";
                Book_Name = "";
                Book_ID = "";
                Dealer_Name = "";
                Dealer_ID = "";
                RM_Name = "";
                RM_ID = "";
                Customer_Name = "";
                Customer_ID = "";
                User_Action = "";
                User_Prompt = "";
                Record_Status = "";
                Acknowledged_By = "";
                Acknowledged_At = "";
                Authorised_By = "";
                Authorised_At = "";
                RFQ_Misc1 = "";
                RFQ_Misc2 = "";
                RFQ_Misc3 = "";
                RFQ_Misc4 = "";
                RFQ_Misc5 = "";
                inserted_at = "";
                GoodOrderYN = "";
                PI_Type1 = "";
                PI_Account1 = "";
                PI_Type2 = "";
                PI_Account2 = "";
                PI_Type3 = "";
                PI_Account3 = "";
                PI_Type4 = "";
                PI_Account4 = "";
                RFQ_RM_Name = "";
                dealnum = "";
                delta_GO_RCY_AMT = "";
                GoodOrder_Ccy1 = "";
                GoodOrder_Ccy2 = "";
                GoodOrderLabel = "";
                UnderlyingPair = "";
                OptionUpperBarrier = "";
                OptionLowerBarrier = "";
                OptionNotional = "";
                Value_Days_Type = "";
                Price_Provider_Id = "";
                Product_Id = "";
                Product_Code = "";
                RFQ_Deal_Dir = "";
                DR_CashFlow_Transaction_Reference_DR = "";
                DR_CashFlow_Transaction_Reference_CR = "";
                RFQ_Mkt_Fwd = "";
                RFQ_Fully_Funded = "";
                OfficerCode = "";
                OfficerLocation = "";
                OfficerName = "";
                RFQ_Status = "";
                AllowableAUMPercentage = "";
                AUMAmount = "";
                OptionCut = "";
                Customer_BookName = "";
                BestPriceLog = "";
                Exotic_Code = "";
                Exotic_LongName = "";
                TemplateId = "";
                PremiumConvention = "";
                CptyPremiumInPips = "";
                CustPremiumInPips = "";
                SpreadInPips = "";
                PremiumCcy = "";
                CustomrePremiumPct = "";
                CustomrePremiumAmt = "";
                RFQ_Option_Type = "";
                RFQ_KI_Price = "";
                RFQ_KO_Price = "";
                RFQ_KI_Style = "";
                RFQ_KO_Style = "";
                RFQ_Exercise_Style = "";
                CptyPremium = "";
                CptyPremiumAmt1 = "";
                CptyPremiumAmt2 = "";
                PP_AvailableLimitDetails = "";
                Note_Master_Id = "";
                ContractSummary = "";
                PMRemark = "";
                ParentRFQNumber = "";
                MinimumStrikeRate = "";
                MaximumStrikeRate = "";
                PutMinimumStrikeRate = "";
                PutMaximumStrikeRate = "";
                RFQ_Price_Provider_ID = "";
                // The LHS_ and RHS_ date fields form two matching sets of spot, value, fixing and
                // maturity dates, one set for each side. A change to one side's set usually needs
                // the same change on the other.
                LHS_Spot_Date = "";
                LHS_Value_Date = "";
                LHS_Fixing_Date = "";
                LHS_Maturity_Date = "";
                RHS_Pair = "";
                RHS_Spot_Date = "";
                RHS_Value_Date = "";
                RHS_Fixing_Date = "";
                RHS_Maturity_Date = "";
                CAI_ID = "";
                ClientType = "";
                InterestAmountDepo = "";
                InterestAmountAlt = "";
                SegmentId = "";
                // The IAS_ fields keep a request identifier together with the parts of the
                // response stored for it: status, plan id, signed date and message.
                IAS_UniqueRequestID = "";
                IAS_ResponseStatus = "";
                IAS_ResponsePlanId = "";
                IAS_ResponseSignedDate = "";
                IAS_ResponseMessage = "";
                PrincipalProtected_YN = "";
                SpotDate = "";
            }
        }

        /// <summary>
        /// Mixes value types: TaxRate and TaxThreshold are doubles and CustomerResidency is a bool,
        /// but amounts such as TaxFreeSlabAmount and TaxThresholdAmount are strings. Callers must
        /// parse those strings before doing any arithmetic with them.
        /// </summary>
        public class TaxDetails
        {
            public string TaxTypes;
            public double TaxRate;
            public string TaxUnderLyingType;
            public string AllowMultipleTaxRatesPerCustomer;
            public string UseDefaultTaxRates;
            /// <summary>
            /// CheckCustomerResidency is a string setting, while CustomerResidency holds the bool
            /// outcome that goes with it; the two are separate fields and nothing here keeps them
            /// in step.
            /// </summary>
            public string CheckCustomerResidency;            
            public bool CustomerResidency;
            public string UseTaxThreshold;
            public string UseTaxableSlab;
            public double TaxThreshold;
            public string TaxId;
            public string MultiLeg;
            public string RoundingMethod;
            public string TaxFreeSlabCcy;
            public string TaxSlabThresholdCcy;
            public string TaxFreeSlabAmount;
            public string TaxThresholdAmount;
            public string TaxFreeSlabDepoCcyAmount;
            public string TaxThresholdDepoCcyAmount;

            /// <summary>
            /// Numeric fields start at 0, the bool at false, and most strings at "".
            /// TaxFreeSlabAmount is the exception: it gets "0" from Convert.ToString(0), so it can
            /// be parsed as a number straight away instead of being an empty string.
            /// </summary>
            public TaxDetails()
            {
                TaxTypes = "";
                TaxRate = 0;
                TaxFreeSlabAmount = Convert.ToString(0);
                TaxFreeSlabCcy = "";
                TaxUnderLyingType = "";
                AllowMultipleTaxRatesPerCustomer = "";
                UseDefaultTaxRates = "";
                CheckCustomerResidency = "";
                CustomerResidency = false;
                UseTaxThreshold = "";
                UseTaxableSlab = "";
                TaxThreshold = 0;              
                TaxId = "";
                MultiLeg = "";
                RoundingMethod = "";
            }
        }

        /// <summary>
        /// Repeats four fields from TaxDetails (TaxTypes, TaxRate, MultiLeg, RoundingMethod) and
        /// adds StaffFlag and AccrediatedFlag. It is a separate object with no link to a TaxDetails
        /// instance, so values copied between the two must be moved by caller code.
        /// </summary>
        public class CustomerDetailsMultiEntry
        {
            public string TaxTypes;
            public double TaxRate;
            public string MultiLeg;
            public string RoundingMethod;
            public string StaffFlag;
            public string AccrediatedFlag;
            /// <summary>
            /// Gives the rate 0 and each string "", so a fresh entry has no null fields.
            /// </summary>
            public CustomerDetailsMultiEntry()
            {
                TaxTypes = "";
                TaxRate = 0;
                MultiLeg = "";
                RoundingMethod = "";
                StaffFlag = "";
                AccrediatedFlag = "";

            }
        }

        /// <summary>
        /// Stores six numeric figures as doubles. Nothing here derives one from another or checks
        /// that LowerBarrier stays below UpperBarrier, so callers own those relations.
        /// </summary>
        public class TowerRangeDetails
        {
            public double UpperBarrier, LowerBarrier, Premium, Payout, Yield, Repayment;

            /// <summary>
            /// Sets all six figures to 0, which matches the default for double fields. A new
            /// instance therefore reads as zero in every figure until a caller assigns values.
            /// </summary>
            public TowerRangeDetails()
            {
                UpperBarrier = 0;
                LowerBarrier = 0;
                Premium = 0;
                Payout = 0;
                Yield = 0;
                Repayment = 0;
            }
        }
    }
}

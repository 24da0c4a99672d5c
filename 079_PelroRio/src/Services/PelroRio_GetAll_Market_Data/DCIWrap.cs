/*
 * Exposes market-data lookups, DCI deal saving and DCI pricing through IDCIWrap, mostly by
 * forwarding arguments unchanged to other services. The four DB_ lookup methods pass straight
 * through to one PelroRio_GetAll_Market_Data instance held in a field. Save_DCI_Deal_Using_JSON
 * also uses that instance to read the RFQ row for an ID, copies a few of its columns into a
 * DCI_SaveAll_Deal_Data object, gives every other field a fixed default, and sends the object to a
 * new PelroRio_SaveAll_DCI_Data service. The three pricing methods each build a request object
 * from their parameters and return what a new DCIPricing_Processor computes. Only the save method
 * and the premium-from-yield method catch exceptions; the others let them reach the caller.
 */
using System;
using System.Linq;
using System.Data;
using PelroRio.NDLib.Core.Com;
using PelroRio.DataContracts.PelroRio_GetAll_Market_Data;// For GetAll Calls
using PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data;


namespace PelroRio.Services.PelroRio_GetAll_Market_Data
{
    /// <summary>
    /// Has no state of its own beyond the market-data service field, so each call depends only on
    /// its arguments and on what the called services return.
    /// </summary>
    public class DCIWrap : IDCIWrap
    {
        /// <summary>
        /// Created once per DCIWrap and shared by all four lookup wrappers and by the RFQ read in
        /// Save_DCI_Deal_Using_JSON, so every one of those calls goes through the same service
        /// object.
        /// </summary>
        private PelroRio_GetAll_Market_Data service = new PelroRio_GetAll_Market_Data();

        /// <summary>
        /// Pass-through. All nine arguments, including the bFetchOnlyStandardPairs switch, reach
        /// the market-data service in the same order, and its Pair_Details array comes back
        /// unchanged.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Pair_Details[] DB_GetEntity_Tradable_Pairs(string I_Asset_Identifier, string I_EntityID, string I_ProductID, string I_EntityName,
                                                                                string I_DepoCcy, string I_AlternateCcy, bool bFetchOnlyStandardPairs, string I_ProductCode, string I_Mode)
        {
            return service.DB_GetEntity_Tradable_Pairs(I_Asset_Identifier, I_EntityID, I_ProductID, I_EntityName, I_DepoCcy, I_AlternateCcy, bFetchOnlyStandardPairs, I_ProductCode, I_Mode);
        }
        
        #region DB_Get_Spot_Mid_Rate
        /// <summary>
        /// Returns the service's mid rate for the given standard pair unchanged. No conversion or
        /// validation of the pair text happens here.
        /// </summary>
        public double DB_Get_Spot_Mid_Rate(string I_StandardPair, string I_ProductCode, string I_Mode)
        {
            return service.DB_Get_Spot_Mid_Rate(I_StandardPair, I_ProductCode, I_Mode);
        }
        #endregion

        #region DB_GetMaturities_List
        /// <summary>
        /// Forwards product code and mode and returns the service's maturities array as is.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Maturities[] DB_GetMaturities_List(string I_ProductCode, string I_Mode)
        {
            return service.DB_GetMaturities_List(I_ProductCode, I_Mode);
        }
        #endregion
        #region DB_GetDates_List
        /// <summary>
        /// Every date input arrives as a string, flags and day counts included, and is passed on in
        /// the declared order without parsing. A reordering here would silently shift values into
        /// the wrong service parameter, because they all share the string type.
        /// </summary>
        public PelroRio.DataContracts.PelroRio_GetAll_Market_Data.Dates[] DB_GetDates_List(string DepoCcy, string AltCcy, string BaseCcy, string TradeDate, string Tenor, string DR_Settlement_Date,
                                                                                string CR_Settlement_Date, string DateCalculationLogic, string IsRollOverMode, string RollOver_ValueDate,
                                                                                string EntityID, string Tenor_Code, string Prem_Settlement_Days, string UseProductInDateMetadataDefinition,
                                                                                string ProductId, string sSpecialShortTermMaturityThresholdBasedOn, string sSpecialShortTermMaturityThreshold,string I_ProductCode, string I_Mode)
        {
            return service.DB_GetDates_List(DepoCcy, AltCcy, BaseCcy, TradeDate, Tenor, DR_Settlement_Date,
                                            CR_Settlement_Date, DateCalculationLogic, IsRollOverMode,  RollOver_ValueDate,
                                            EntityID, Tenor_Code, Prem_Settlement_Days, UseProductInDateMetadataDefinition,
                                            ProductId, sSpecialShortTermMaturityThresholdBasedOn, sSpecialShortTermMaturityThreshold,
                                            I_ProductCode, I_Mode);
        }

            
        #endregion
        
        /// <summary>
        /// Saves a DCI deal built from one stored RFQ, identified only by DCDRFQID. The result is
        /// always a human-readable sentence rather than an exception: a "not found" message, a
        /// success message carrying the new transaction ID, or a generic error message.
        /// </summary>
        public string Save_DCI_Deal_Using_JSON(string DCDRFQID)
        {
            try
            {
                // Fixed product code and mode used for every deal saved here. They are passed
                // alongside the request object to the save call at the end.
                string sProductCode = "DCD";
                string sMode = "DCDQEN";

                // A new save service and request object are made on each call, so nothing from an
                // earlier save carries over into this one.
                PelroRio.Services.PelroRio_SaveAll_DCI_Data.PelroRio_SaveAll_DCI_Data saveService = new PelroRio.Services.PelroRio_SaveAll_DCI_Data.PelroRio_SaveAll_DCI_Data();
                PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_SaveAll_Deal_Data requestObj = new PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data.DCI_SaveAll_Deal_Data();
                
                System.Data.DataTable dtRFQ = new System.Data.DataTable();
                // The RFQ row is read through the shared market-data service. Only the first row
                // of the returned table is used; any further rows are ignored.
                dtRFQ = service.Get_RFQDetailsFromFXORFQ(DCDRFQID);

                // Since the parameter is restructured and just DCDRFQID is passed, Inner parameters Ccy will fetch from RFQ table.
                string ccy1 = "", ccy2 = "", amnt = "", deal_type = "", trade_date = "", value_date = "", fixingDate = "", MaturityDate = "", option_cut = "", entered_by = "", Rfq_entityid = "";
                // A null table or a table with no rows ends the method with the "not found" text
                // before any deal object is filled or saved.
                if (dtRFQ != null && dtRFQ.Rows.Count > 0)
                {
                    // Each column follows the same pattern: DBNull becomes an empty string, and
                    // any other value is converted to text and trimmed. A missing currency
                    // therefore yields "", not an exception.
                    ccy1 = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Deposit_Ccy"]) ? dtRFQ.Rows[0]["FR_Deposit_Ccy"].ToString().Trim() : "");
                    ccy2 = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Alternate_Ccy"]) ? dtRFQ.Rows[0]["FR_Alternate_Ccy"].ToString().Trim() : "");
                    amnt = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Ccy1_Amt"]) ? dtRFQ.Rows[0]["FR_Ccy1_Amt"].ToString().Trim() : "");
                    deal_type = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Deal_Type"]) ? dtRFQ.Rows[0]["FR_Deal_Type"].ToString().Trim() : "");
                    trade_date = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Trade_Date"]) ? dtRFQ.Rows[0]["FR_Trade_Date"].ToString().Trim() : "");
                    value_date = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Value_Date"]) ? dtRFQ.Rows[0]["FR_Value_Date"].ToString().Trim() : "");
                    fixingDate = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Fixing_Date"]) ? dtRFQ.Rows[0]["FR_Fixing_Date"].ToString().Trim() : "");
                    MaturityDate = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Maturity_Date"]) ? dtRFQ.Rows[0]["FR_Maturity_Date"].ToString().Trim() : "");
                    option_cut = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Option_Cut"]) ? dtRFQ.Rows[0]["FR_Option_Cut"].ToString().Trim() : "");
                    entered_by = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Entered_By"]) ? dtRFQ.Rows[0]["FR_Entered_By"].ToString().Trim() : "");
                    Rfq_entityid = System.Convert.ToString(!System.Convert.IsDBNull(dtRFQ.Rows[0]["FR_Entity_ID"]) ? dtRFQ.Rows[0]["FR_Entity_ID"].ToString().Trim() : "");
                }
                else
                {
                    return "Details not found for requested RFQ ID Please contact support.";
                }

                // From here on the request is filled field by field. Apart from the currencies,
                // deal type, option cut, entity ID, dates and RFQ number taken from the RFQ, every
                // value is a constant, so each deal saved through this path gets the same
                // defaults.
                requestObj.Acc_Ccy = "";
                requestObj.Acc_Unit = "";
                requestObj.ActiveYN_Flag = "Y";
                requestObj.Alt_From = "";
                requestObj.Alt_Ref = "";
                requestObj.Alt_To = "";
                requestObj.Alternate_Ccy1 = "";
                requestObj.Alternate_Ccy2 = "";
                requestObj.Alternate_Ccy3 = "";
                requestObj.Alternate_Ccy4 = "";
                requestObj.Alternate_Ccy5 = "";
                requestObj.Alternate_Ccy6 = "";
                requestObj.AutoGenOptionExportDetails_YN = "N";
                requestObj.Base_Equivalent_Deposit_Amount = "0";
                requestObj.Base_Equivalent_Deposit_Amount_N = "0";
                requestObj.GC_DepositAmount = "0";
                requestObj.Option_Notional_Basic = "P";
                requestObj.Ccy1_Amt = "0";
                requestObj.Ccy2_Amt = "0";
                requestObj.Base_Equivalent_Option_Amount_N = "0";
                requestObj.Base_Equivalent_Option_Amount = "0";
                requestObj.Ccy1_IR = "0";
                requestObj.Ccy2_IR = "0";
                requestObj.CcyPair_ID = 0;
                requestObj.Child_Ref = "";
                requestObj.Closed_At = "";
                requestObj.Closed_By = "";
                requestObj.Completed_At = "";
                requestObj.Completed_By = "";
                requestObj.Conversion_Factor = "1";
                requestObj.Counterparty = 0;
                requestObj.Base_Equivalent_Repayment1_Amount = "";
                requestObj.Base_Equivalent_Repayment2_Amount = "";
                requestObj.Base_FX_Rate = "";
                requestObj.DC_MM_Spread_Amt = "0";
                requestObj.BC_MM_Spread_Amt = "0";
                requestObj.LC_MM_Spread_Amt = "0";
                requestObj.DC_Prem_Spread_Amt = "0";
                requestObj.BC_Prem_Spread_Amt = "0";
                requestObj.LC_Prem_Spread_Amt = "0";
                requestObj.DC_RM_Spread_Amt = "0";
                requestObj.BC_RM_Spread_Amt = "0";
                requestObj.LC_RM_Spread_Amt = "0";
                requestObj.TotalMarginAmount = "0";
                requestObj.LC_TotalMarginAmount = "0";
                requestObj.BC_TotalMarginAmount = "0";
                requestObj.GC_TotalMarginAmount = "0";
                requestObj.BestquotedYld = "0";
                requestObj.board_rate = "0";
                requestObj.Book_ID = "0";
                requestObj.Book_Name = "";
                requestObj.Broker_Code = "";
                requestObj.Brokerage_Amt = "";
                requestObj.Brokerage_Ccy = "";
                requestObj.Btb_FX_Rate = "";
                requestObj.Btb_IR = "";
                requestObj.Call_Put_Flag = "";
                requestObj.Carry_Cost_Amt = "";
                requestObj.Carry_Cost_At = "";
                requestObj.Carry_Cost_Ccy = "";
                requestObj.Current_Base_FX_Rate = "";
                requestObj.Current_Mkt_Spot = "";
                requestObj.Current_Profit_Ccy2_Amt = "";
                requestObj.Current_Profit_USD = "";
                requestObj.Cust_Name = "";
                requestObj.Cust_PAN = "";
                requestObj.Customer_BookId = 0;
                requestObj.Customer_BookName = "";
                requestObj.customer_yield = "";
                requestObj.Daily_Accrual = "0";
                requestObj.Deal_Amt = "0";
                requestObj.Deal_Book = "";
                requestObj.Deal_Branch = "";
                // Deal class, direction, product and type code are fixed constants rather than RFQ
                // values. Every deal saved through this path is recorded with these same codes
                // whatever the RFQ holds.
                requestObj.Deal_Class = "FX";
                requestObj.Deal_Country = "";
                requestObj.Deal_Customer = "";
                requestObj.Deal_Dealer = "";
                requestObj.Deal_Dir = "B";
                requestObj.Deal_Number = 0;
                // Built from the trimmed RFQ currencies, so EUR and USD give "EUR - USD". If both
                // columns were DBNull, the pair is just " - ".
                requestObj.Deal_Pair = ccy1 + " - " + ccy2;
                requestObj.Deal_Product = "EC1";
                requestObj.Deal_Remark1 = "DealsavedfromJSONservicecaller.";
                requestObj.Deal_Remark2 = "";
                requestObj.Deal_RM = "";
                requestObj.Deal_Status = "Open";
                // The RFQ deal type is written to both Deal_Type here and Option_Type further
                // down, so the two fields always hold the same text.
                requestObj.Deal_Type = deal_type;
                requestObj.Deal_Type_Code = "FXSPTB";
                requestObj.Deal_Vol = "0";
                requestObj.Debit_Acc1 = "";
                requestObj.Depo_From = "";
                requestObj.Debit_Acc2 = "";
                requestObj.Debit_Acc3 = "";
                requestObj.Alt_From = "";
                requestObj.Debit_Acc4 = "";
                requestObj.Alt_To = "";
                requestObj.Debit_Acc5 = "";
                requestObj.Debit_Bank1 = "";
                requestObj.Debit_Bank2 = "";
                requestObj.Deleted_At = "";
                requestObj.Deleted_By = "";
                requestObj.Delta_Amount1 = "0";
                requestObj.Delta_Amount2 = "0";
                requestObj.Delta_Amt = "0";
                requestObj.Depo_Base_Pair_GO_Rate = "0";
                requestObj.Depo_Base_Pair_GO_YN = "1";
                requestObj.Depo_Global_Pair_GO_YN = "Y";
                requestObj.Depo_IR = "";
                requestObj.Depo_Local_Pair_GO_Rate = "0";
                requestObj.Depo_Global_Pair_GO_Rate = "0";
                requestObj.Depo_Local_Pair_GO_YN = "1";
                requestObj.Depo_To = "";
                requestObj.Deposit_Days = "0";
                requestObj.DRM_BookId = 0;
                requestObj.DRM_BookName = "0";
                requestObj.enhanced_yield = "0";
                // Entered_At comes from Core_Date.PelroRioCurrentDateTime at this point.
                // Updated_At is set by a separate call to the same method later in the object
                // fill.
                requestObj.Entered_At = Core_Date.PelroRioCurrentDateTime();
                requestObj.Entered_By = "";
                requestObj.EntityBaseCurrency = "";
                requestObj.EntityLocalCurrency = "";
                requestObj.Exercise_Type = "";
                requestObj.Exotic_Type = "";
                // Fixing, maturity, spot and value dates are the request row's text passed through
                // Core_Date.PelroRioDate. Spot_Date and Value_Date both come from the same
                // value_date column.
                requestObj.Fixing_Date = Core_Date.PelroRioDate(fixingDate);
                requestObj.Fwd_Days = "0";
                requestObj.FX_Ordinary_Interest_Amount = "";
                requestObj.FX_Ratio1 = "";
                requestObj.FX_Ratio2 = "";
                requestObj.FX_Ratio3 = "";
                requestObj.FX_Ratio4 = "";
                requestObj.FX_Ratio5 = "";
                requestObj.FX_Ratio6 = "";
                requestObj.GO_Hedge_Direction = "S";
                requestObj.GO_IR1 = "0";
                requestObj.GO_IR2 = "0";
                requestObj.GO_LCY_Pair_YN = "Y";
                requestObj.GO_RCY_Pair_YN = "Y";
                requestObj.Good_Order_Spot_Rate = "0";
                requestObj.Good_Order_Strike_Rate = "0";
                // The good-order pair and its two currencies repeat the RFQ currencies in the same
                // "CCY1 - CCY2" form as Deal_Pair.
                requestObj.GoodOrderPair = ccy1 + " - " + ccy2;
                requestObj.GoodOrderCcy1 = ccy1;
                requestObj.GoodOrderCcy2 = ccy2;
                requestObj.GoodOrderYN = "Y";
                requestObj.Hedge_Misc1 = "";
                requestObj.Hedge_Misc2 = "";
                requestObj.Hedge_Misc3 = "";
                requestObj.Hedge_Misc4 = "";
                requestObj.Hedge_Misc5 = "";
                requestObj.Hedge_Remark = "";
                // Reason code and source screen mark the deal as entered through this JSON caller
                // path, and not through a screen.
                requestObj.Reason_Code = "QuickEntry";
                requestObj.Hybrid_Source_Screen = "JSONServiceCaller";
                requestObj.Rollover_Root = "";
                requestObj.Rollover_Root_Depo_Ccy = "";
                requestObj.Rollover_Root_Depo_Amount = "";
                requestObj.Root_Deal_Int = "0";
                requestObj.InterestSettlement = "";
                requestObj.LCY_To_RCY_Divide_Multiply = "";
                requestObj.LCY_USD_Hedge_Buy_Sell = "";
                requestObj.LCY_USD_Pair = "";
                requestObj.LCY_USD_Position = "";
                requestObj.LCY_USD_Rate = "";
                requestObj.Local_Equivalent_Deposit_Amount = "0";
                requestObj.Local_Equivalent_Option_Amount = "0";
                requestObj.Local_Equivalent_Repayment1_Amount = "0";
                requestObj.Local_Equivalent_Repayment2_Amount = "0";
                requestObj.Upper_Barrier = "0";
                requestObj.Lower_Barrier = "0";
                requestObj.margin_in_USD = "0";
                requestObj.margin_per_annum = "0";
                requestObj.Match_Ref = "";
                requestObj.Matched_Amt = "";
                // The maturity text from the RFQ row goes through the same Core_Date.PelroRioDate
                // conversion as the fixing date. An empty RFQ value reaches that method as "".
                requestObj.Maturity_Date = Core_Date.PelroRioDate(MaturityDate);
                requestObj.Misc_Date1 = "";
                requestObj.Misc_Date2 = "";
                requestObj.Misc_Date3 = "";
                requestObj.Misc_Date4 = "";
                requestObj.Misc_Date5 = "";
                requestObj.Misc_Long1 = "0";
                requestObj.Misc_Long2 = "0";
                requestObj.Misc_Long3 = "";
                requestObj.Misc_Long4 = "";
                requestObj.Misc_Long5 = "";
                requestObj.Misc_Short1 = "0";
                requestObj.Misc_short12 = "";
                requestObj.Misc_Short2 = "";
                requestObj.Misc_Short3 = "0";
                requestObj.Misc_Short4 = "0";
                requestObj.Misc_Short5 = "N";
                requestObj.Misc_short7 = "";
                requestObj.Misc_short8 = "";
                requestObj.Misc_short9 = "";
                requestObj.Mkt_Fwd = "0";
                requestObj.Mkt_Prem = "0";
                requestObj.Mkt_Pts = "0";
                requestObj.Mkt_Spot = "0";
                requestObj.Deal_Rate = "0";
                requestObj.MM_Spread = "0";
                requestObj.MMIntAmt1 = "0";
                requestObj.MMIntAmt2 = "0";
                requestObj.Mtm_At = "";
                requestObj.Mtm_Current = "";
                requestObj.Mtm_Previous = "";
                requestObj.Notional_Ccy2 = "0";
                requestObj.Notional_USD_Eqv = "0";
                requestObj.OddLot_Settlement = "";
                requestObj.Option_Cut = option_cut;
                requestObj.Option_Days = "0";
                requestObj.Option_Type = deal_type;
                requestObj.OptionExportCustomerPremiumValue = "";
                requestObj.OptionExportReady_YN = "N";
                requestObj.OptionMXExport_YN = "N";
                requestObj.OptPremAmt1 = "0";
                requestObj.OptPremAmt2 = "0";
                requestObj.Order_Ref = "";
                requestObj.Ordinary_Interest_Amount = "0";
                requestObj.OriginalRM_Spread = "0";
                requestObj.Parent_Code = "";
                requestObj.Parent_Deal_Num = "0";
                requestObj.Parent_Ref = "";
                requestObj.Pnl_Realised = "";
                requestObj.Pnl_Unrealised = "";
                requestObj.PPlusOrdinaryInterest = "0";
                requestObj.Pre_Hedge_External_Ref = "";
                requestObj.Pre_Hedge_YN = "";
                requestObj.Prem_Ccy2_Amt = "0";
                requestObj.Prem_Pts = "";
                requestObj.Prem_Spread = "0";
                requestObj.Premium_Payable = "0";
                requestObj.premium_per_annum = "0";
                requestObj.Pricing_Ref1 = "";
                requestObj.Pricing_Ref2 = "";
                // Product ID and product type are constants here, independent of the product code
                // and mode passed to the save service.
                requestObj.product_id = "8";
                requestObj.product_type = "DCD";
                requestObj.Profit_Ccy2_Amt = "0";
                // The RFQ entity ID is reused as the profit centre; it is the only place the
                // entity ID enters the request.
                requestObj.Profit_Centre = Rfq_entityid;
                requestObj.Profit_Pts = "0";
                requestObj.Profit_USD = "";
                requestObj.RCY_USD_Hedge_Buy_Sell = "";
                requestObj.RCY_USD_Pair = "";
                requestObj.RCY_USD_Position = "";
                requestObj.RCY_USD_Rate = "";
                requestObj.Remark_Customer = "";
                requestObj.Remark_Dealer = "";
                requestObj.Remark_RM = "";
                requestObj.Result_Bid_Ask = "0";
                // DCDRFQID is parsed as a 64-bit integer only at this point, after the RFQ lookup
                // has already succeeded. Text such as "12A" throws FormatException, and a value
                // beyond Int64 throws OverflowException. Both are caught below and turn into the
                // generic error message.
                requestObj.RFQ_No = Convert.ToInt64(DCDRFQID);
                requestObj.RM_Id = 0;
                requestObj.RM_Name = "";
                requestObj.RM_Spread = "0";
                requestObj.SaveAdditionalFields = "NO";
                requestObj.Security_Code = "";
                requestObj.Security_Price = "";
                requestObj.Security_Yield = "";
                requestObj.Settlement = "";
                requestObj.Settlement_Ccy = "";
                requestObj.Solicited_Flag = "";
                requestObj.Source_System = "DCD";
                // Spot and value date both come from the single value_date column, so they are
                // always equal for deals saved here.
                requestObj.Spot_Date = Core_Date.PelroRioDate(value_date);
                requestObj.SpotFactor = "0";
                requestObj.TaxAmt = "0";
                requestObj.Total_Yield = "0";
                requestObj.Underlying_Contract = "";
                requestObj.Underlying_text = "";
                requestObj.Underlying_Type = "";
                requestObj.Updated_At = Core_Date.PelroRioCurrentDateTime();
                requestObj.Updated_By = "";
                requestObj.USD_Equivalent_Delta_Amount = "0";
                requestObj.Value_Date = Core_Date.PelroRioDate(value_date);
                requestObj.Verified_At = "";
                requestObj.Verified_By = "";
                requestObj.Version_No = "";
                requestObj.Window_End_Date = "";
                requestObj.Window_Start_Date = "";
                // Value_Days_Type and SaveAdditionalFields are fixed for this path. Whatever the
                // save service does with them applies to every JSON-saved deal.
                requestObj.Value_Days_Type = "2";
                requestObj.Template_ID = "";
                requestObj.AnnualisedPremium = "0";
                requestObj.Mkt_PremNR = "0";
                requestObj.BreakEvenRate = "0";
                requestObj.CAI_ID = "";
                requestObj.Actual_Margin_Per_Annum = "0";
                requestObj.ClientType = "";

                long id = 0;
                // The save service receives the filled object together with the fixed "DCD"
                // product code and "DCDQEN" mode and returns the new transaction ID.
                id = saveService.DB_SaveAll_DCI_Data(requestObj, sProductCode, sMode);
                // The ID is embedded in the reply: an ID of 12345 gives "Transaction 12345
                // successfully saved."
                return "Transaction " + id.ToString() + " successfully saved.";
            }
            catch (Exception ex)
            {
                // Any exception from the RFQ read, the ID parse or the save ends up here. The
                // caller sees only the fixed message below, without the exception text.
                ex.ToString();
                return "Error occured while saving deal. Please contact support.";
            }
        }
        #region DCI_Pricing_CalcYieldMarginUsingPremium
        // FR_19_16879: Implement logic for YIELD,PERANNUALMARGIN and PERANNUALPREMIUM calculation based on each other as per the DCISheet functions
        public PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_CalcYieldFromPremium_Response DCI_Pricing_CalcYieldMarginUsingPremium(
            long EntityID,
            string ProductID,
            string SolveForTarget,
            double Premium,
            double DepositDays,
            double DepoYearBasis,
            double BoardRate,
            double MMSpread,
            double OptionSpread,
            string InputtedMargin,
            string InputtedCustomerYield)
        {
            // A new processor and request are made per call, so no pricing state is shared between
            // calls.
            PelroRio.Services.DCILibrary.DCIPricing_Processor processor = new PelroRio.Services.DCILibrary.DCIPricing_Processor();
            PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_CalcYieldFromPremium_Request request = new PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_CalcYieldFromPremium_Request();

            
            #region Read input parameters
            request.EntityID = EntityID;
            request.ProductID = ProductID;
            // The target match ignores case, so "margin", "Margin" and "MARGIN" all select MARGIN.
            // Any text other than the three names, including "", falls back to YIELD. A null
            // target throws NullReferenceException at ToUpper, before the processor is reached.
            switch (SolveForTarget.ToUpper())
            {
                case "YIELD": request.SolveFor = PelroRio.Services.DCILibrary.DataContract.SolveFor.YIELD; break;
                case "STRIKE": request.SolveFor = PelroRio.Services.DCILibrary.DataContract.SolveFor.STRIKE; break;
                case "MARGIN": request.SolveFor = PelroRio.Services.DCILibrary.DataContract.SolveFor.MARGIN; break;
                default: request.SolveFor = PelroRio.Services.DCILibrary.DataContract.SolveFor.YIELD; break;
            }

            // Numeric inputs are copied straight into the request; no range or zero checks happen
            // before the processor sees them.
            request.Premium = Premium;
            request.DepositDays = DepositDays;
            request.DepoYearBasis = DepoYearBasis;
            request.BoardRate = BoardRate;
            request.MMSpread = MMSpread;
            request.OptionSpread = OptionSpread;
            request.InputtedMargin = InputtedMargin;
            request.InputtedCustomerYield = InputtedCustomerYield;
            #endregion
            // The processor's response is returned as is. There is no try block here, so any
            // exception from the processor goes to the caller.
            return processor.DCI_Pricing_CalcYieldMarginUsingPremium(request);
        }
        #endregion
        #region PricingRequest
        /// <summary>
        /// Full DCI pricing request. Unlike the yield-from-premium method, EntityID is a string
        /// here, and the notional amount, trade date and tenor also stay as text for the processor
        /// to interpret.
        /// </summary>
        public PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_Response DCI_Pricing(
            string EntityID,
            string LoginID,
            string ProductID,
            string ProductCode,
            string SolveForTarget,
            string DepoCcy,
            string AltCcy,
            string CallPutFlag,
            double SpotRate,
            double StrikeRate,
            string TradeDate,
            string TenorSoft,
            string NotionalAmount,
            string PremiumBasedOn,
            string InputtedMargin,
            string InputtedCustomerYield)
        {
            PelroRio.Services.DCILibrary.DCIPricing_Processor processor = new PelroRio.Services.DCILibrary.DCIPricing_Processor();
            PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_Request request = new PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_Request();

            #region Read Input Parameters
            // Same case-insensitive mapping as the yield-from-premium method: unknown targets
            // become YIELD, and a null target throws before any request field is set.
            switch (SolveForTarget.ToUpper())
            {
                case "YIELD": request.SolveFor = PelroRio.Services.DCILibrary.DataContract.SolveFor.YIELD; break;
                case "STRIKE": request.SolveFor = PelroRio.Services.DCILibrary.DataContract.SolveFor.STRIKE; break;
                case "MARGIN": request.SolveFor = PelroRio.Services.DCILibrary.DataContract.SolveFor.MARGIN; break;
                default: request.SolveFor = PelroRio.Services.DCILibrary.DataContract.SolveFor.YIELD; break;
            }
            // Every remaining parameter is copied one-to-one into the request; spot and strike are
            // the only doubles among them.
            request.EntityID = EntityID;
            request.LoginID = LoginID;
            request.ProductID = ProductID;
            request.ProductCode = ProductCode;
            request.DepoCcy = DepoCcy;
            request.AltCcy = AltCcy;
            request.CallPutFlag = CallPutFlag;
            request.SpotRate = SpotRate;
            request.StrikeRate = StrikeRate;
            request.TradeDate = TradeDate;
            request.TenorSoft = TenorSoft;
            request.NotionalAmount = NotionalAmount;
            request.PremiumBasedOn = PremiumBasedOn;
            request.InputtedMargin = InputtedMargin;
            request.InputtedCustomerYield = InputtedCustomerYield;
            #endregion
            // Result and exceptions from the processor pass straight through to the caller.
            return processor.DCI_Pricing(request);
        }
        #endregion
        // FR_19_16879: Implement logic for YIELD,PERANNUALMARGIN and PERANNUALPREMIUM calculation based on each other as per the DCISheet functions
        #region DCI_Pricing_CalcPremiumUsingCustomerYield
        /// <summary>
        /// Calculate Premium using Customer Yield. 
        /// </summary>
        /// <param name="EntityID"></param>
        /// <param name="ProductID"></param>
        /// <param name="DepoAmount"></param>
        /// <param name="DepositDays"></param>
        /// <param name="DepoYearBasis"></param>
        /// <param name="BoardRate"></param>
        /// <param name="MMSpread"></param>
        /// <param name="OptionSpread"></param>
        /// <param name="InputtedMargin"></param>
        /// <param name="InputtedCustomerYield"></param>        
        /// <returns>DC_DCIPricing_CalcPremiumUsingCustomerYield_Response</returns>
        public PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_CalcPremiumUsingCustomerYield_Response DCI_Pricing_CalcPremiumUsingCustomerYield(
            long EntityID,
            string ProductID,
            double DepoAmount,
            double DepositDays,
            double DepoYearBasis,
            double BoardRate,
            double MMSpread,
            double OptionSpread,
            double InputtedMargin,
            double InputtedCustomerYield)
        {
            // The response is created before the try block so the catch block has an object to
            // fill. If the processor throws, the assignment inside the try never happens, so the
            // catch always works on this fresh instance.
            PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_CalcPremiumUsingCustomerYield_Response response = new PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_CalcPremiumUsingCustomerYield_Response();
            try
            {
                // Unlike the other two pricing methods, all inputs here, including margin and
                // customer yield, are already doubles, so the request carries no text to parse.
                PelroRio.Services.DCILibrary.DCIPricing_Processor processor = new PelroRio.Services.DCILibrary.DCIPricing_Processor();
                PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_CalcPremiumUsingCustomerYield_Request request = new PelroRio.Services.DCILibrary.DataContract.DC_DCIPricing_CalcPremiumUsingCustomerYield_Request();


                #region Read input parameters
                request.EntityID = EntityID;
                request.ProductID = ProductID;
                request.DepoAmount = DepoAmount;
                request.DepositDays = DepositDays;
                request.DepoYearBasis = DepoYearBasis;
                request.BoardRate = BoardRate;
                request.MMSpread = MMSpread;
                request.OptionSpread = OptionSpread;
                request.InputtedMargin = InputtedMargin;
                request.InputtedCustomerYield = InputtedCustomerYield;
                #endregion
                // On success the processor's own response replaces the pre-made one and is
                // returned unchanged.
                response = processor.DCI_Pricing_CalcPremiumUsingCustomerYield(request);
                
                return response;
            }
            catch (Exception ex)
            {
               
                // On failure the four premium values are set to 0, so a caller reading only the
                // premium gets 0. The caller must check isSolvedSuccessfully to tell a failure
                // from a real zero premium.
                response.Premium = 0;
                response.PremiumUnrounded = 0;
                response.PremiumAmount = 0;
                response.PremiumAmountUnrounded = 0;
                // ErrorMessage holds the full exception text from ToString, including its type,
                // message and stack trace, as returned to the caller.
                response.ErrorMessage = ex.ToString();
                response.isSolvedSuccessfully = false;
                return response;
            }

        }
            #endregion
    }
}

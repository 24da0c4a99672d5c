/*
 * Saves DCI deals, RFQ price logs and deal life-cycle changes through a database accessor, and
 * reads back order execution details and duplicate-order checks. Most public methods get an
 * accessor from PELRORIO_DB_FACTORY for one named database. They then run either a stored
 * procedure fed by an IDbDataParameter array or SQL text built in a StringBuilder, and turn the
 * outcome into a number, a boolean or a response object. The accessor and the builder live in two
 * instance fields that the methods overwrite and set to null in their finally blocks, so calls on
 * one instance must run one after another. The deal save is the most involved path: it picks
 * usp_Deals_CLD or usp_Deals by product code and reads the new deal number from an output
 * parameter. For rollovers it also stamps the parent deal, through Update_RolledoverAt_DateTime on
 * the same accessor, before it commits.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using PelroRio.SVCLib.Core.DB;
using PelroRio.DataContracts;
using PelroRio.DataContracts.PelroRio_SaveAll_DCI_Data;
using PelroRio.DataContracts.DCI_Rollover_DataContract;
using PelroRio.NDLib.Core.Com;
using PelroRio.NDLib.Core.ExtendedMethods;
namespace PelroRio.Services.PelroRio_SaveAll_DCI_Data.DB_Provider
{
    /// <summary>
    /// Holds no data of its own beyond the two fields below. Every call goes back to the database,
    /// and each method replaces oConn and SQL when it starts and clears them when it ends, so one
    /// instance can serve many calls but not overlapping ones.
    /// </summary>
    class PelroRio_DB_DCI_Save_Data
    {
        /// <summary>
        /// Scratch buffer for hand-written SQL text. Methods that build SQL start a new builder
        /// before appending and set the field to null in finally, so no text carries over from one
        /// call to the next.
        /// </summary>
        StringBuilder SQL;
        /// <summary>
        /// Accessor for the database the current call works against. Update_RolledoverAt_DateTime
        /// does not set it and uses whatever DB_SaveAll_DCI_Data left here, so that method only
        /// works while a deal save is in progress. Every other method sets this field to null when
        /// it finishes.
        /// </summary>
        private IFINIQDBAccess oConn;
        public Int64 DB_SaveAll_DCI_Data(DCI_SaveAll_Deal_Data I_DCI_SaveAll_Deal_Data, string I_ProductCode, string I_Mode)
        {
            // Starts with one slot and is resized below, once the product code is known, to
            // exactly the number of parameters the chosen procedure takes.
            IDbDataParameter[] oparam = new IDbDataParameter[1];
            // Assigned on every branch that finishes without an exception, either to the parsed
            // output or to -1. The compiler needs that before the return at the end.
            Int64 I_DealNum;
            try
            {
                // The connection always goes to the common database. The other database names are
                // not used to connect; they are handed to the procedure as plain text values in
                // slots 0 to 4.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                // Slot counts must match the highest index written plus one: CLD uses 0 to 283, so
                // 284 slots, and other products use 0 to 300, so 301 slots. Adding a parameter to
                // either branch means raising the matching size here, or the assignment throws
                // IndexOutOfRangeException and the catch block rolls back.
                if (I_ProductCode == "CLD")
                {
                    Array.Resize(ref oparam, 284);
                }
                else
                {
                    Array.Resize(ref oparam, 301);
                }

                // These five names are read from the PELRORIO_DBN singleton, which is a different
                // source from the DBN names used to pick the connection.
                oparam[0] = oConn.GetINParameter("@DCDDBName", PELRORIO_DBN.Instance().DCDDBName, DbType.String);
                oparam[1] = oConn.GetINParameter("@RatesDBName", PELRORIO_DBN.Instance().RatesDBName, DbType.String);
                oparam[2] = oConn.GetINParameter("@CustomerDBName", PELRORIO_DBN.Instance().CustomerDbName, DbType.String);
                oparam[3] = oConn.GetINParameter("@DefinitionDBName", PELRORIO_DBN.Instance().DefinitionDBName, DbType.String);
                oparam[4] = oConn.GetINParameter("@CommonDBName", PELRORIO_DBN.Instance().CommonDBName, DbType.String);
                oparam[5] = oConn.GetINParameter("@AuditDBName", "", DbType.String); // no need as we are connecting to common
                // Every parameter in this list is declared DbType.String. Members passed through
                // ToString here and further down (Deal_Number, Counterparty, CcyPair_ID, RFQ_No,
                // RM_Id, DRM_BookId, Customer_BookId, FV_Sales_Profit) are turned into text first.
                // The procedure therefore receives all deal fields as strings.
                oparam[6] = oConn.GetINParameter("@Deal_Number", I_DCI_SaveAll_Deal_Data.Deal_Number.ToString(), DbType.String);
                oparam[7] = oConn.GetINParameter("@Deal_Class", I_DCI_SaveAll_Deal_Data.Deal_Class, DbType.String);
                oparam[8] = oConn.GetINParameter("@Deal_Product", I_DCI_SaveAll_Deal_Data.Deal_Product, DbType.String);
                oparam[9] = oConn.GetINParameter("@Deal_Dir", I_DCI_SaveAll_Deal_Data.Deal_Dir, DbType.String);
                oparam[10] = oConn.GetINParameter("@Deal_Type_Code", I_DCI_SaveAll_Deal_Data.Deal_Type_Code, DbType.String);
                oparam[11] = oConn.GetINParameter("@Deal_Type", I_DCI_SaveAll_Deal_Data.Deal_Type, DbType.String);
                oparam[12] = oConn.GetINParameter("@GoodOrderYN", I_DCI_SaveAll_Deal_Data.GoodOrderYN, DbType.String);
                oparam[13] = oConn.GetINParameter("@Deal_Pair", I_DCI_SaveAll_Deal_Data.Deal_Pair, DbType.String);
                oparam[14] = oConn.GetINParameter("@Ccy1_Amt", I_DCI_SaveAll_Deal_Data.Ccy1_Amt, DbType.String);
                oparam[15] = oConn.GetINParameter("@Deal_Rate", I_DCI_SaveAll_Deal_Data.Deal_Rate, DbType.String);
                oparam[16] = oConn.GetINParameter("@Ccy2_Amt", I_DCI_SaveAll_Deal_Data.Ccy2_Amt, DbType.String);
                oparam[17] = oConn.GetINParameter("@Prem_Pts", I_DCI_SaveAll_Deal_Data.Prem_Pts, DbType.String);
                oparam[18] = oConn.GetINParameter("@Prem_Ccy2_Amt", I_DCI_SaveAll_Deal_Data.Prem_Ccy2_Amt, DbType.String);
                oparam[19] = oConn.GetINParameter("@Value_Date", I_DCI_SaveAll_Deal_Data.Value_Date, DbType.String);
                oparam[20] = oConn.GetINParameter("@Option_Days", I_DCI_SaveAll_Deal_Data.Option_Days, DbType.String);
                oparam[21] = oConn.GetINParameter("@Fixing_Date", I_DCI_SaveAll_Deal_Data.Fixing_Date, DbType.String);
                oparam[22] = oConn.GetINParameter("@Fwd_Days", I_DCI_SaveAll_Deal_Data.Fwd_Days, DbType.String);
                oparam[23] = oConn.GetINParameter("@Maturity_Date", I_DCI_SaveAll_Deal_Data.Maturity_Date, DbType.String);
                oparam[24] = oConn.GetINParameter("@Mkt_Spot", I_DCI_SaveAll_Deal_Data.Mkt_Spot, DbType.String);
                oparam[25] = oConn.GetINParameter("@Mkt_Pts", I_DCI_SaveAll_Deal_Data.Mkt_Pts, DbType.String);
                oparam[26] = oConn.GetINParameter("@Mkt_Fwd", I_DCI_SaveAll_Deal_Data.Mkt_Fwd, DbType.String);
                oparam[27] = oConn.GetINParameter("@Mkt_Prem", I_DCI_SaveAll_Deal_Data.Mkt_Prem, DbType.String);
                oparam[28] = oConn.GetINParameter("@Profit_Pts", I_DCI_SaveAll_Deal_Data.Profit_Pts, DbType.String);
                oparam[29] = oConn.GetINParameter("@Profit_Ccy2_Amt", I_DCI_SaveAll_Deal_Data.Profit_Ccy2_Amt, DbType.String);
                oparam[30] = oConn.GetINParameter("@Base_FX_Rate", I_DCI_SaveAll_Deal_Data.Base_FX_Rate, DbType.String);
                oparam[31] = oConn.GetINParameter("@Profit_USD", I_DCI_SaveAll_Deal_Data.Profit_USD, DbType.String);
                oparam[32] = oConn.GetINParameter("@Notional_USD_Eqv", I_DCI_SaveAll_Deal_Data.Notional_USD_Eqv, DbType.String);
                oparam[33] = oConn.GetINParameter("@Delta_Amt", I_DCI_SaveAll_Deal_Data.Delta_Amt, DbType.String);
                oparam[34] = oConn.GetINParameter("@Deal_Vol", I_DCI_SaveAll_Deal_Data.Deal_Vol, DbType.String);
                oparam[35] = oConn.GetINParameter("@Ccy1_IR", I_DCI_SaveAll_Deal_Data.Ccy1_IR, DbType.String);
                oparam[36] = oConn.GetINParameter("@Ccy2_IR", I_DCI_SaveAll_Deal_Data.Ccy2_IR, DbType.String);
                oparam[37] = oConn.GetINParameter("@Depo_IR", I_DCI_SaveAll_Deal_Data.Depo_IR, DbType.String);
                oparam[38] = oConn.GetINParameter("@Btb_FX_Rate", I_DCI_SaveAll_Deal_Data.Btb_FX_Rate, DbType.String);
                oparam[39] = oConn.GetINParameter("@Btb_IR", I_DCI_SaveAll_Deal_Data.Btb_IR, DbType.String);
                oparam[40] = oConn.GetINParameter("@Mtm_Current", I_DCI_SaveAll_Deal_Data.Mtm_Current, DbType.String);
                oparam[41] = oConn.GetINParameter("@Mtm_Previous", I_DCI_SaveAll_Deal_Data.Mtm_Previous, DbType.String);
                oparam[42] = oConn.GetINParameter("@Mtm_At", I_DCI_SaveAll_Deal_Data.Mtm_At, DbType.String);
                oparam[43] = oConn.GetINParameter("@Pnl_Realised", I_DCI_SaveAll_Deal_Data.Pnl_Realised, DbType.String);
                oparam[44] = oConn.GetINParameter("@Pnl_Unrealised", I_DCI_SaveAll_Deal_Data.Pnl_Unrealised, DbType.String);
                oparam[45] = oConn.GetINParameter("@Carry_Cost_Amt", I_DCI_SaveAll_Deal_Data.Carry_Cost_Amt, DbType.String);
                oparam[46] = oConn.GetINParameter("@Carry_Cost_Ccy", I_DCI_SaveAll_Deal_Data.Carry_Cost_Ccy, DbType.String);
                oparam[47] = oConn.GetINParameter("@Carry_Cost_At", I_DCI_SaveAll_Deal_Data.Carry_Cost_At, DbType.String);
                oparam[48] = oConn.GetINParameter("@Security_Code", I_DCI_SaveAll_Deal_Data.Security_Code, DbType.String);
                oparam[49] = oConn.GetINParameter("@Security_Price", I_DCI_SaveAll_Deal_Data.Security_Price, DbType.String);
                oparam[50] = oConn.GetINParameter("@Security_Yield", I_DCI_SaveAll_Deal_Data.Security_Yield, DbType.String);
                oparam[51] = oConn.GetINParameter("@Broker_Code", I_DCI_SaveAll_Deal_Data.Broker_Code, DbType.String);
                oparam[52] = oConn.GetINParameter("@Brokerage_Ccy", I_DCI_SaveAll_Deal_Data.Brokerage_Ccy, DbType.String);
                oparam[53] = oConn.GetINParameter("@Brokerage_Amt", I_DCI_SaveAll_Deal_Data.Brokerage_Amt, DbType.String);
                oparam[54] = oConn.GetINParameter("@Debit_Acc1", I_DCI_SaveAll_Deal_Data.Debit_Acc1, DbType.String);
                oparam[55] = oConn.GetINParameter("@Debit_Acc2", I_DCI_SaveAll_Deal_Data.Debit_Acc2, DbType.String);
                oparam[56] = oConn.GetINParameter("@Debit_Acc3", I_DCI_SaveAll_Deal_Data.Debit_Acc3, DbType.String);
                oparam[57] = oConn.GetINParameter("@Debit_Acc4", I_DCI_SaveAll_Deal_Data.Debit_Acc4, DbType.String);
                oparam[58] = oConn.GetINParameter("@Debit_Acc5", I_DCI_SaveAll_Deal_Data.Debit_Acc5, DbType.String);
                oparam[59] = oConn.GetINParameter("@Debit_Bank1", I_DCI_SaveAll_Deal_Data.Debit_Bank1, DbType.String);
                oparam[60] = oConn.GetINParameter("@Debit_Bank2", I_DCI_SaveAll_Deal_Data.Debit_Bank2, DbType.String);
                oparam[61] = oConn.GetINParameter("@Depo_From", I_DCI_SaveAll_Deal_Data.Depo_From, DbType.String);
                oparam[62] = oConn.GetINParameter("@Depo_To", I_DCI_SaveAll_Deal_Data.Depo_To, DbType.String);
                oparam[63] = oConn.GetINParameter("@Alt_From", I_DCI_SaveAll_Deal_Data.Alt_From, DbType.String);
                oparam[64] = oConn.GetINParameter("@Alt_To", I_DCI_SaveAll_Deal_Data.Alt_To, DbType.String);
                oparam[65] = oConn.GetINParameter("@Deal_Book", I_DCI_SaveAll_Deal_Data.Deal_Book, DbType.String);
                oparam[66] = oConn.GetINParameter("@Deal_RM", I_DCI_SaveAll_Deal_Data.Deal_RM, DbType.String);
                oparam[67] = oConn.GetINParameter("@Deal_Dealer", I_DCI_SaveAll_Deal_Data.Deal_Dealer, DbType.String);
                oparam[68] = oConn.GetINParameter("@Deal_Customer", I_DCI_SaveAll_Deal_Data.Deal_Customer, DbType.String);
                oparam[69] = oConn.GetINParameter("@Deal_Remark1", I_DCI_SaveAll_Deal_Data.Deal_Remark1, DbType.String);
                oparam[70] = oConn.GetINParameter("@Deal_Remark2", I_DCI_SaveAll_Deal_Data.Deal_Remark2, DbType.String);
                oparam[71] = oConn.GetINParameter("@Counterparty", I_DCI_SaveAll_Deal_Data.Counterparty.ToString(), DbType.String);
                oparam[72] = oConn.GetINParameter("@Deal_Branch", I_DCI_SaveAll_Deal_Data.Deal_Branch, DbType.String);
                oparam[73] = oConn.GetINParameter("@Deal_Country", I_DCI_SaveAll_Deal_Data.Deal_Country, DbType.String);
                oparam[74] = oConn.GetINParameter("@Reason_Code", I_DCI_SaveAll_Deal_Data.Reason_Code, DbType.String);
                oparam[75] = oConn.GetINParameter("@Acc_Unit", I_DCI_SaveAll_Deal_Data.Acc_Unit, DbType.String);
                oparam[76] = oConn.GetINParameter("@Acc_Ccy", I_DCI_SaveAll_Deal_Data.Acc_Ccy, DbType.String);
                oparam[77] = oConn.GetINParameter("@Alt_Ref", I_DCI_SaveAll_Deal_Data.Alt_Ref, DbType.String);
                oparam[78] = oConn.GetINParameter("@Parent_Ref", I_DCI_SaveAll_Deal_Data.Parent_Ref, DbType.String);
                oparam[79] = oConn.GetINParameter("@Child_Ref", I_DCI_SaveAll_Deal_Data.Child_Ref, DbType.String);
                oparam[80] = oConn.GetINParameter("@Order_Ref", I_DCI_SaveAll_Deal_Data.Order_Ref, DbType.String);
                oparam[81] = oConn.GetINParameter("@Match_Ref", I_DCI_SaveAll_Deal_Data.Match_Ref, DbType.String);
                oparam[82] = oConn.GetINParameter("@Matched_Amt", I_DCI_SaveAll_Deal_Data.Matched_Amt, DbType.String);
                oparam[83] = oConn.GetINParameter("@Entered_At", I_DCI_SaveAll_Deal_Data.Entered_At, DbType.String);
                oparam[84] = oConn.GetINParameter("@Entered_By", I_DCI_SaveAll_Deal_Data.Entered_By, DbType.String);
                oparam[85] = oConn.GetINParameter("@Completed_By", I_DCI_SaveAll_Deal_Data.Completed_By, DbType.String);
                oparam[86] = oConn.GetINParameter("@Completed_At", I_DCI_SaveAll_Deal_Data.Completed_At, DbType.String);
                oparam[87] = oConn.GetINParameter("@Verified_At", I_DCI_SaveAll_Deal_Data.Verified_At, DbType.String);
                oparam[88] = oConn.GetINParameter("@Verified_By", I_DCI_SaveAll_Deal_Data.Verified_By, DbType.String);
                oparam[89] = oConn.GetINParameter("@Version_No", I_DCI_SaveAll_Deal_Data.Version_No, DbType.String);
                oparam[90] = oConn.GetINParameter("@Source_System", I_DCI_SaveAll_Deal_Data.Source_System, DbType.String);
                oparam[91] = oConn.GetINParameter("@Misc_Short1", I_DCI_SaveAll_Deal_Data.Misc_Short1, DbType.String);
                oparam[92] = oConn.GetINParameter("@Misc_Short2", I_DCI_SaveAll_Deal_Data.Misc_Short2, DbType.String);
                oparam[93] = oConn.GetINParameter("@Misc_Short3", I_DCI_SaveAll_Deal_Data.Misc_Short3, DbType.String);
                oparam[94] = oConn.GetINParameter("@Misc_Short4", I_DCI_SaveAll_Deal_Data.Misc_Short4, DbType.String);
                oparam[95] = oConn.GetINParameter("@Misc_Short5", I_DCI_SaveAll_Deal_Data.Misc_Short5, DbType.String);
                oparam[96] = oConn.GetINParameter("@Misc_Long1", I_DCI_SaveAll_Deal_Data.Misc_Long1, DbType.String);
                oparam[97] = oConn.GetINParameter("@Misc_Long2", I_DCI_SaveAll_Deal_Data.Misc_Long2, DbType.String);
                oparam[98] = oConn.GetINParameter("@Misc_Long3", I_DCI_SaveAll_Deal_Data.Misc_Long3, DbType.String);
                oparam[99] = oConn.GetINParameter("@Misc_Long4", I_DCI_SaveAll_Deal_Data.Misc_Long4, DbType.String);
                oparam[100] = oConn.GetINParameter("@Misc_Long5", I_DCI_SaveAll_Deal_Data.Misc_Long5, DbType.String);
                oparam[101] = oConn.GetINParameter("@Misc_Date1", I_DCI_SaveAll_Deal_Data.Misc_Date1, DbType.String);
                oparam[102] = oConn.GetINParameter("@Misc_Date2", I_DCI_SaveAll_Deal_Data.Misc_Date2, DbType.String);
                oparam[103] = oConn.GetINParameter("@Misc_Date3", I_DCI_SaveAll_Deal_Data.Misc_Date3, DbType.String);
                oparam[104] = oConn.GetINParameter("@Misc_Date4", I_DCI_SaveAll_Deal_Data.Misc_Date4, DbType.String);
                oparam[105] = oConn.GetINParameter("@Misc_Date5", I_DCI_SaveAll_Deal_Data.Misc_Date5, DbType.String);
                oparam[106] = oConn.GetINParameter("@Pricing_Ref1", I_DCI_SaveAll_Deal_Data.Pricing_Ref1, DbType.String);
                oparam[107] = oConn.GetINParameter("@Pricing_Ref2", I_DCI_SaveAll_Deal_Data.Pricing_Ref2, DbType.String);
                oparam[108] = oConn.GetINParameter("@Option_Type", I_DCI_SaveAll_Deal_Data.Option_Type, DbType.String);
                oparam[109] = oConn.GetINParameter("@Exercise_Type", I_DCI_SaveAll_Deal_Data.Exercise_Type, DbType.String);
                oparam[110] = oConn.GetINParameter("@Underlying_Type", I_DCI_SaveAll_Deal_Data.Underlying_Type, DbType.String);
                oparam[111] = oConn.GetINParameter("@Underlying_Contract", I_DCI_SaveAll_Deal_Data.Underlying_Contract, DbType.String);
                oparam[112] = oConn.GetINParameter("@Window_Start_Date", I_DCI_SaveAll_Deal_Data.Window_Start_Date, DbType.String);
                oparam[113] = oConn.GetINParameter("@Window_End_Date", I_DCI_SaveAll_Deal_Data.Window_End_Date, DbType.String);
                oparam[114] = oConn.GetINParameter("@RM_Name", I_DCI_SaveAll_Deal_Data.RM_Name, DbType.String);
                oparam[115] = oConn.GetINParameter("@Cust_PAN", I_DCI_SaveAll_Deal_Data.Cust_PAN, DbType.String);
                oparam[116] = oConn.GetINParameter("@Cust_Name", I_DCI_SaveAll_Deal_Data.Cust_Name, DbType.String);
                oparam[117] = oConn.GetINParameter("@Remark_RM", I_DCI_SaveAll_Deal_Data.Remark_RM, DbType.String);
                oparam[118] = oConn.GetINParameter("@Remark_Dealer", I_DCI_SaveAll_Deal_Data.Remark_Dealer, DbType.String);
                oparam[119] = oConn.GetINParameter("@Remark_Customer", I_DCI_SaveAll_Deal_Data.Remark_Customer, DbType.String);
                oparam[120] = oConn.GetINParameter("@ActiveYN_Flag", I_DCI_SaveAll_Deal_Data.ActiveYN_Flag, DbType.String);
                oparam[121] = oConn.GetINParameter("@Deal_Status", I_DCI_SaveAll_Deal_Data.Deal_Status, DbType.String);
                oparam[122] = oConn.GetINParameter("@Deleted_At", I_DCI_SaveAll_Deal_Data.Deleted_At, DbType.String);
                oparam[123] = oConn.GetINParameter("@Deleted_By", I_DCI_SaveAll_Deal_Data.Deleted_By, DbType.String);
                oparam[124] = oConn.GetINParameter("@Closed_At", I_DCI_SaveAll_Deal_Data.Closed_At, DbType.String);
                oparam[125] = oConn.GetINParameter("@Closed_By", I_DCI_SaveAll_Deal_Data.Closed_By, DbType.String);
                oparam[126] = oConn.GetINParameter("@Parent_Code", I_DCI_SaveAll_Deal_Data.Parent_Code, DbType.String);
                oparam[127] = oConn.GetINParameter("@Current_Mkt_Spot", I_DCI_SaveAll_Deal_Data.Current_Mkt_Spot, DbType.String);
                oparam[128] = oConn.GetINParameter("@Current_Base_FX_Rate", I_DCI_SaveAll_Deal_Data.Current_Base_FX_Rate, DbType.String);
                oparam[129] = oConn.GetINParameter("@Current_Profit_Ccy2_Amt", I_DCI_SaveAll_Deal_Data.Current_Profit_Ccy2_Amt, DbType.String);
                oparam[130] = oConn.GetINParameter("@Current_Profit_USD", I_DCI_SaveAll_Deal_Data.Current_Profit_USD, DbType.String);
                oparam[131] = oConn.GetINParameter("@Updated_At", I_DCI_SaveAll_Deal_Data.Updated_At, DbType.String);
                oparam[132] = oConn.GetINParameter("@Updated_By", I_DCI_SaveAll_Deal_Data.Updated_By, DbType.String);
                oparam[133] = oConn.GetINParameter("@Lower_Barrier", I_DCI_SaveAll_Deal_Data.Lower_Barrier, DbType.String);
                oparam[134] = oConn.GetINParameter("@Upper_Barrier", I_DCI_SaveAll_Deal_Data.Upper_Barrier, DbType.String);
                oparam[135] = oConn.GetINParameter("@board_rate", I_DCI_SaveAll_Deal_Data.board_rate, DbType.String);
                oparam[136] = oConn.GetINParameter("@premium_per_annum", I_DCI_SaveAll_Deal_Data.premium_per_annum, DbType.String);
                oparam[137] = oConn.GetINParameter("@enhanced_yield", I_DCI_SaveAll_Deal_Data.enhanced_yield, DbType.String);
                oparam[138] = oConn.GetINParameter("@margin_per_annum", I_DCI_SaveAll_Deal_Data.margin_per_annum, DbType.String);
                oparam[139] = oConn.GetINParameter("@customer_yield", I_DCI_SaveAll_Deal_Data.customer_yield, DbType.String);
                oparam[140] = oConn.GetINParameter("@margin_in_USD", I_DCI_SaveAll_Deal_Data.margin_in_USD, DbType.String);
                oparam[141] = oConn.GetINParameter("@product_type", I_DCI_SaveAll_Deal_Data.product_type, DbType.String);
                oparam[142] = oConn.GetINParameter("@product_id", I_DCI_SaveAll_Deal_Data.product_id, DbType.String);
                oparam[143] = oConn.GetINParameter("@Spot_Date", I_DCI_SaveAll_Deal_Data.Spot_Date, DbType.String);
                oparam[144] = oConn.GetINParameter("@Book_ID", I_DCI_SaveAll_Deal_Data.Book_ID, DbType.String);
                oparam[145] = oConn.GetINParameter("@Book_Name", I_DCI_SaveAll_Deal_Data.Book_Name, DbType.String);
                oparam[146] = oConn.GetINParameter("@Deal_Amt", I_DCI_SaveAll_Deal_Data.Deal_Amt, DbType.String);
                oparam[147] = oConn.GetINParameter("@Option_Notional_Basic", I_DCI_SaveAll_Deal_Data.Option_Notional_Basic, DbType.String);
                oparam[148] = oConn.GetINParameter("@Daily_Accrual", I_DCI_SaveAll_Deal_Data.Daily_Accrual, DbType.String);
                oparam[149] = oConn.GetINParameter("@Profit_Centre", I_DCI_SaveAll_Deal_Data.Profit_Centre, DbType.String);
                oparam[150] = oConn.GetINParameter("@Good_Order_Spot_Rate", I_DCI_SaveAll_Deal_Data.Good_Order_Spot_Rate, DbType.String);
                oparam[151] = oConn.GetINParameter("@Good_Order_Strike_Rate", I_DCI_SaveAll_Deal_Data.Good_Order_Strike_Rate, DbType.String);
                oparam[152] = oConn.GetINParameter("@Prem_Spread", I_DCI_SaveAll_Deal_Data.Prem_Spread, DbType.String);
                oparam[153] = oConn.GetINParameter("@MM_Spread", I_DCI_SaveAll_Deal_Data.MM_Spread, DbType.String);
                oparam[154] = oConn.GetINParameter("@OriginalRM_Spread", I_DCI_SaveAll_Deal_Data.OriginalRM_Spread, DbType.String);
                oparam[155] = oConn.GetINParameter("@RM_Spread", I_DCI_SaveAll_Deal_Data.RM_Spread, DbType.String); ;
                oparam[156] = oConn.GetINParameter("@Parent_Deal_Num", I_DCI_SaveAll_Deal_Data.Parent_Deal_Num, DbType.String);
                oparam[157] = oConn.GetINParameter("@TotalMarginAmount", I_DCI_SaveAll_Deal_Data.TotalMarginAmount, DbType.String);
                oparam[158] = oConn.GetINParameter("@Notional_Ccy2", I_DCI_SaveAll_Deal_Data.Notional_Ccy2, DbType.String);
                oparam[159] = oConn.GetINParameter("@Total_Yield", I_DCI_SaveAll_Deal_Data.Total_Yield, DbType.String);
                oparam[160] = oConn.GetINParameter("@Option_Cut", I_DCI_SaveAll_Deal_Data.Option_Cut, DbType.String);
                oparam[161] = oConn.GetINParameter("@MMIntAmt1", I_DCI_SaveAll_Deal_Data.MMIntAmt1, DbType.String);
                oparam[162] = oConn.GetINParameter("@MMIntAmt2", I_DCI_SaveAll_Deal_Data.MMIntAmt2, DbType.String);
                oparam[163] = oConn.GetINParameter("@OptPremAmt1", I_DCI_SaveAll_Deal_Data.OptPremAmt1, DbType.String);
                oparam[164] = oConn.GetINParameter("@OptPremAmt2", I_DCI_SaveAll_Deal_Data.OptPremAmt2, DbType.String);
                oparam[165] = oConn.GetINParameter("@TaxAmt", I_DCI_SaveAll_Deal_Data.TaxAmt, DbType.String);
                oparam[166] = oConn.GetINParameter("@CcyPair_ID", I_DCI_SaveAll_Deal_Data.CcyPair_ID.ToString(), DbType.String);
                oparam[167] = oConn.GetINParameter("@BestquotedYld", I_DCI_SaveAll_Deal_Data.BestquotedYld, DbType.String);
                oparam[168] = oConn.GetINParameter("@GoodOrderPair", I_DCI_SaveAll_Deal_Data.GoodOrderPair, DbType.String);
                oparam[169] = oConn.GetINParameter("@GoodOrderCcy1", I_DCI_SaveAll_Deal_Data.GoodOrderCcy1, DbType.String);
                oparam[170] = oConn.GetINParameter("@GoodOrderCcy2", I_DCI_SaveAll_Deal_Data.GoodOrderCcy2, DbType.String);
                oparam[171] = oConn.GetINParameter("@Underlying_text", I_DCI_SaveAll_Deal_Data.Underlying_text, DbType.String);
                oparam[172] = oConn.GetINParameter("@SaveAdditionalFields", I_DCI_SaveAll_Deal_Data.SaveAdditionalFields, DbType.String);
                oparam[173] = oConn.GetINParameter("@Misc_short7", I_DCI_SaveAll_Deal_Data.Misc_short7, DbType.String);
                oparam[174] = oConn.GetINParameter("@Misc_short8", I_DCI_SaveAll_Deal_Data.Misc_short8, DbType.String);
                oparam[175] = oConn.GetINParameter("@Misc_short9", I_DCI_SaveAll_Deal_Data.Misc_short9, DbType.String);
                oparam[176] = oConn.GetINParameter("@Misc_short12", I_DCI_SaveAll_Deal_Data.Misc_short12, DbType.String);
                oparam[177] = oConn.GetINParameter("@Ordinary_Interest_Amount", I_DCI_SaveAll_Deal_Data.Ordinary_Interest_Amount, DbType.String);
                oparam[178] = oConn.GetINParameter("@Premium_Payable", I_DCI_SaveAll_Deal_Data.Premium_Payable, DbType.String);
                oparam[179] = oConn.GetINParameter("@PPlusOrdinaryInterest", I_DCI_SaveAll_Deal_Data.PPlusOrdinaryInterest, DbType.String);
                oparam[180] = oConn.GetINParameter("@Solicited_Flag", I_DCI_SaveAll_Deal_Data.Solicited_Flag, DbType.String);
                oparam[181] = oConn.GetINParameter("@Delta_Amount1", I_DCI_SaveAll_Deal_Data.Delta_Amount1, DbType.String);
                oparam[182] = oConn.GetINParameter("@Delta_Amount2", I_DCI_SaveAll_Deal_Data.Delta_Amount2, DbType.String);
                oparam[183] = oConn.GetINParameter("@GO_IR1", I_DCI_SaveAll_Deal_Data.GO_IR1, DbType.String);
                oparam[184] = oConn.GetINParameter("@GO_IR2", I_DCI_SaveAll_Deal_Data.GO_IR2, DbType.String);
                oparam[185] = oConn.GetINParameter("@Base_Equivalent_Deposit_Amount", I_DCI_SaveAll_Deal_Data.Base_Equivalent_Deposit_Amount, DbType.String);
                oparam[186] = oConn.GetINParameter("@Base_Equivalent_Option_Amount", I_DCI_SaveAll_Deal_Data.Base_Equivalent_Option_Amount, DbType.String);
                oparam[187] = oConn.GetINParameter("@GO_Hedge_Direction", I_DCI_SaveAll_Deal_Data.GO_Hedge_Direction, DbType.String);
                oparam[188] = oConn.GetINParameter("@LCY_USD_Pair", I_DCI_SaveAll_Deal_Data.LCY_USD_Pair, DbType.String);
                oparam[189] = oConn.GetINParameter("@LCY_USD_Rate", I_DCI_SaveAll_Deal_Data.LCY_USD_Rate, DbType.String);
                oparam[190] = oConn.GetINParameter("@LCY_USD_Position", I_DCI_SaveAll_Deal_Data.LCY_USD_Position, DbType.String);
                oparam[191] = oConn.GetINParameter("@RCY_USD_Rate", I_DCI_SaveAll_Deal_Data.RCY_USD_Rate, DbType.String);
                oparam[192] = oConn.GetINParameter("@RCY_USD_Position", I_DCI_SaveAll_Deal_Data.RCY_USD_Position, DbType.String);
                oparam[193] = oConn.GetINParameter("@LCY_To_RCY_Divide_Multiply", I_DCI_SaveAll_Deal_Data.LCY_To_RCY_Divide_Multiply, DbType.String);
                oparam[194] = oConn.GetINParameter("@RCY_USD_Hedge_Buy_Sell", I_DCI_SaveAll_Deal_Data.RCY_USD_Hedge_Buy_Sell, DbType.String);
                oparam[195] = oConn.GetINParameter("@RCY_USD_Pair", I_DCI_SaveAll_Deal_Data.RCY_USD_Pair, DbType.String);
                oparam[196] = oConn.GetINParameter("@LCY_USD_Hedge_Buy_Sell", I_DCI_SaveAll_Deal_Data.LCY_USD_Hedge_Buy_Sell, DbType.String);
                oparam[197] = oConn.GetINParameter("@USD_Equivalent_Delta_Amount", I_DCI_SaveAll_Deal_Data.USD_Equivalent_Delta_Amount, DbType.String);
                oparam[198] = oConn.GetINParameter("@Hedge_Remark", I_DCI_SaveAll_Deal_Data.Hedge_Remark, DbType.String);
                oparam[199] = oConn.GetINParameter("@Pre_Hedge_YN", I_DCI_SaveAll_Deal_Data.Pre_Hedge_YN, DbType.String);
                oparam[200] = oConn.GetINParameter("@Pre_Hedge_External_Ref", I_DCI_SaveAll_Deal_Data.Pre_Hedge_External_Ref, DbType.String);
                oparam[201] = oConn.GetINParameter("@Hedge_Misc1", I_DCI_SaveAll_Deal_Data.Hedge_Misc1, DbType.String);
                oparam[202] = oConn.GetINParameter("@Hedge_Misc2", I_DCI_SaveAll_Deal_Data.Hedge_Misc2, DbType.String);
                oparam[203] = oConn.GetINParameter("@Hedge_Misc3", I_DCI_SaveAll_Deal_Data.Hedge_Misc3, DbType.String);
                oparam[204] = oConn.GetINParameter("@Hedge_Misc4", I_DCI_SaveAll_Deal_Data.Hedge_Misc4, DbType.String);
                oparam[205] = oConn.GetINParameter("@Hedge_Misc5", I_DCI_SaveAll_Deal_Data.Hedge_Misc5, DbType.String);
                oparam[206] = oConn.GetINParameter("@GO_LCY_Pair_YN", I_DCI_SaveAll_Deal_Data.GO_LCY_Pair_YN, DbType.String);
                oparam[207] = oConn.GetINParameter("@GO_RCY_Pair_YN", I_DCI_SaveAll_Deal_Data.GO_RCY_Pair_YN, DbType.String);
                oparam[208] = oConn.GetINParameter("@Result_Bid_Ask", I_DCI_SaveAll_Deal_Data.Result_Bid_Ask, DbType.String);
                oparam[209] = oConn.GetINParameter("@Rollover_Root", I_DCI_SaveAll_Deal_Data.Rollover_Root, DbType.String);
                oparam[210] = oConn.GetINParameter("@RFQ_No", I_DCI_SaveAll_Deal_Data.RFQ_No.ToString(), DbType.String);
                oparam[211] = oConn.GetINParameter("@Alternate_Ccy1", I_DCI_SaveAll_Deal_Data.Alternate_Ccy1, DbType.String);
                oparam[212] = oConn.GetINParameter("@Alternate_Ccy2", I_DCI_SaveAll_Deal_Data.Alternate_Ccy2, DbType.String);
                oparam[213] = oConn.GetINParameter("@Alternate_Ccy3", I_DCI_SaveAll_Deal_Data.Alternate_Ccy3, DbType.String);
                oparam[214] = oConn.GetINParameter("@Alternate_Ccy4", I_DCI_SaveAll_Deal_Data.Alternate_Ccy4, DbType.String);
                oparam[215] = oConn.GetINParameter("@Alternate_Ccy5", I_DCI_SaveAll_Deal_Data.Alternate_Ccy5, DbType.String);
                oparam[216] = oConn.GetINParameter("@Alternate_Ccy6", I_DCI_SaveAll_Deal_Data.Alternate_Ccy6, DbType.String);
                oparam[217] = oConn.GetINParameter("@FX_Ratio1", I_DCI_SaveAll_Deal_Data.FX_Ratio1, DbType.String);
                oparam[218] = oConn.GetINParameter("@FX_Ratio2", I_DCI_SaveAll_Deal_Data.FX_Ratio2, DbType.String);
                oparam[219] = oConn.GetINParameter("@FX_Ratio3", I_DCI_SaveAll_Deal_Data.FX_Ratio3, DbType.String);
                oparam[220] = oConn.GetINParameter("@FX_Ratio4", I_DCI_SaveAll_Deal_Data.FX_Ratio4, DbType.String);
                oparam[221] = oConn.GetINParameter("@FX_Ratio5", I_DCI_SaveAll_Deal_Data.FX_Ratio5, DbType.String);
                oparam[222] = oConn.GetINParameter("@FX_Ratio6", I_DCI_SaveAll_Deal_Data.FX_Ratio6, DbType.String);
                oparam[223] = oConn.GetINParameter("@Call_Put_Flag", I_DCI_SaveAll_Deal_Data.Call_Put_Flag, DbType.String);
                oparam[224] = oConn.GetINParameter("@Exotic_Type", I_DCI_SaveAll_Deal_Data.Exotic_Type, DbType.String);
                oparam[225] = oConn.GetINParameter("@RM_Id", I_DCI_SaveAll_Deal_Data.RM_Id.ToString(), DbType.String);
                oparam[226] = oConn.GetINParameter("@AutoGenOptionExportDetails_YN", I_DCI_SaveAll_Deal_Data.AutoGenOptionExportDetails_YN, DbType.String);
                oparam[227] = oConn.GetINParameter("@OptionExportReady_YN", I_DCI_SaveAll_Deal_Data.OptionExportReady_YN, DbType.String);
                oparam[228] = oConn.GetINParameter("@OptionMXExport_YN", I_DCI_SaveAll_Deal_Data.OptionMXExport_YN, DbType.String);
                oparam[229] = oConn.GetINParameter("@OptionExportCustomerPremiumValue", I_DCI_SaveAll_Deal_Data.OptionExportCustomerPremiumValue, DbType.String);
                oparam[230] = oConn.GetINParameter("@EntityBaseCurrency", I_DCI_SaveAll_Deal_Data.EntityBaseCurrency, DbType.String);
                oparam[231] = oConn.GetINParameter("@EntityLocalCurrency", I_DCI_SaveAll_Deal_Data.EntityLocalCurrency, DbType.String);
                oparam[232] = oConn.GetINParameter("@Deposit_Days", I_DCI_SaveAll_Deal_Data.Deposit_Days, DbType.String);
                oparam[233] = oConn.GetINParameter("@Hybrid_Source_Screen", I_DCI_SaveAll_Deal_Data.Hybrid_Source_Screen, DbType.String);
                oparam[234] = oConn.GetINParameter("@DRM_BookId", I_DCI_SaveAll_Deal_Data.DRM_BookId.ToString(), DbType.String);
                oparam[236] = oConn.GetINParameter("@DRM_BookName", I_DCI_SaveAll_Deal_Data.DRM_BookName, DbType.String); //Added this line in last to avoid affecting existing SP which are being called from many places like open/closed/mydeals etc

                oparam[237] = oConn.GetINParameter("@Customer_BookId", I_DCI_SaveAll_Deal_Data.Customer_BookId.ToString(), DbType.String);
                oparam[238] = oConn.GetINParameter("@Customer_BookName", I_DCI_SaveAll_Deal_Data.Customer_BookName, DbType.String); //Added this line in last to avoid affecting existing SP which are being called from many places like open/closed/mydeals etc 
                oparam[239] = oConn.GetINParameter("@Depo_Base_Pair_GO_Rate", I_DCI_SaveAll_Deal_Data.Depo_Base_Pair_GO_Rate, DbType.String);
                oparam[240] = oConn.GetINParameter("@Depo_Base_Pair_GO_YN", I_DCI_SaveAll_Deal_Data.Depo_Base_Pair_GO_YN, DbType.String);
                oparam[241] = oConn.GetINParameter("@Depo_Local_Pair_GO_Rate", I_DCI_SaveAll_Deal_Data.Depo_Local_Pair_GO_Rate, DbType.String);
                oparam[242] = oConn.GetINParameter("@Depo_Local_Pair_GO_YN", I_DCI_SaveAll_Deal_Data.Depo_Local_Pair_GO_YN, DbType.String);
                oparam[243] = oConn.GetINParameter("@DC_MM_Spread_Amt", I_DCI_SaveAll_Deal_Data.DC_MM_Spread_Amt, DbType.String);
                oparam[244] = oConn.GetINParameter("@BC_MM_Spread_Amt", I_DCI_SaveAll_Deal_Data.BC_MM_Spread_Amt, DbType.String);
                oparam[245] = oConn.GetINParameter("@LC_MM_Spread_Amt", I_DCI_SaveAll_Deal_Data.LC_MM_Spread_Amt, DbType.String);
                oparam[246] = oConn.GetINParameter("@DC_RM_Spread_Amt", I_DCI_SaveAll_Deal_Data.DC_RM_Spread_Amt, DbType.String);
                oparam[247] = oConn.GetINParameter("@BC_RM_Spread_Amt", I_DCI_SaveAll_Deal_Data.BC_RM_Spread_Amt, DbType.String);
                oparam[248] = oConn.GetINParameter("@LC_RM_Spread_Amt", I_DCI_SaveAll_Deal_Data.LC_RM_Spread_Amt, DbType.String);
                oparam[249] = oConn.GetINParameter("@DC_Prem_Spread_Amt", I_DCI_SaveAll_Deal_Data.DC_Prem_Spread_Amt, DbType.String);
                oparam[250] = oConn.GetINParameter("@BC_Prem_Spread_Amt", I_DCI_SaveAll_Deal_Data.BC_Prem_Spread_Amt, DbType.String);
                oparam[251] = oConn.GetINParameter("@LC_Prem_Spread_Amt", I_DCI_SaveAll_Deal_Data.LC_Prem_Spread_Amt, DbType.String);
                oparam[252] = oConn.GetINParameter("@BC_TotalMarginAmount", I_DCI_SaveAll_Deal_Data.BC_TotalMarginAmount, DbType.String);//PCIP-13803
                oparam[253] = oConn.GetINParameter("@LC_TotalMarginAmount", I_DCI_SaveAll_Deal_Data.LC_TotalMarginAmount, DbType.String);//PCIP-13803
                oparam[254] = oConn.GetINParameter("@Base_Equivalent_Deposit_Amount_N", I_DCI_SaveAll_Deal_Data.Base_Equivalent_Deposit_Amount_N, DbType.String);
                oparam[255] = oConn.GetINParameter("@Local_Equivalent_Deposit_Amount", I_DCI_SaveAll_Deal_Data.Local_Equivalent_Deposit_Amount, DbType.String);
                oparam[256] = oConn.GetINParameter("@Base_Equivalent_Option_Amount_N", I_DCI_SaveAll_Deal_Data.Base_Equivalent_Option_Amount_N, DbType.String);
                oparam[257] = oConn.GetINParameter("@Base_Equivalent_Repayment1_Amount", I_DCI_SaveAll_Deal_Data.Base_Equivalent_Repayment1_Amount, DbType.String);
                oparam[258] = oConn.GetINParameter("@Base_Equivalent_Repayment2_Amount", I_DCI_SaveAll_Deal_Data.Base_Equivalent_Repayment2_Amount, DbType.String);
                oparam[259] = oConn.GetINParameter("@Local_Equivalent_Option_Amount", I_DCI_SaveAll_Deal_Data.Local_Equivalent_Option_Amount, DbType.String);
                oparam[260] = oConn.GetINParameter("@Local_Equivalent_Repayment1_Amount", I_DCI_SaveAll_Deal_Data.Local_Equivalent_Repayment1_Amount, DbType.String);
                oparam[261] = oConn.GetINParameter("@Local_Equivalent_Repayment2_Amount", I_DCI_SaveAll_Deal_Data.Local_Equivalent_Repayment2_Amount, DbType.String);
                oparam[262] = oConn.GetINParameter("@Value_Days_Type", I_DCI_SaveAll_Deal_Data.Value_Days_Type, DbType.String);
                oparam[263] = oConn.GetINParameter("@Template_ID", I_DCI_SaveAll_Deal_Data.Template_ID, DbType.String);
                oparam[264] = oConn.GetINParameter("@AnnualisedPremium", I_DCI_SaveAll_Deal_Data.AnnualisedPremium, DbType.String);
                oparam[265] = oConn.GetINParameter("@Mkt_PremNR", I_DCI_SaveAll_Deal_Data.Mkt_PremNR, DbType.String);
                oparam[266] = oConn.GetINParameter("@BreakEvenRate", I_DCI_SaveAll_Deal_Data.BreakEvenRate, DbType.String);
                oparam[267] = oConn.GetINParameter("@Depo_Global_Pair_GO_Rate", I_DCI_SaveAll_Deal_Data.Depo_Global_Pair_GO_Rate, DbType.String);
                oparam[268] = oConn.GetINParameter("@Depo_Global_Pair_GO_YN", I_DCI_SaveAll_Deal_Data.Depo_Global_Pair_GO_YN, DbType.String);
                oparam[269] = oConn.GetINParameter("@GC_TotalMarginAmount", I_DCI_SaveAll_Deal_Data.GC_TotalMarginAmount, DbType.String);//PCIP-13803
                oparam[270] = oConn.GetINParameter("@GC_DepositAmount", I_DCI_SaveAll_Deal_Data.GC_DepositAmount, DbType.String);//PCIP-13803
                oparam[271] = oConn.GetINParameter("@External_Ref_No", I_DCI_SaveAll_Deal_Data.External_Ref_No, DbType.String);
                // Finishes the parameter list and runs the procedure for the product. This
                // comparison upper-cases the code, so 'cld' and 'CLD' both take the CLD branch.
                // Indexes 0 to 271 above are shared by both branches.
                if (I_ProductCode.ToUpper() == "CLD")
                {
                    oparam[272] = oConn.GetINParameter("@Settlement", I_DCI_SaveAll_Deal_Data.Settlement, DbType.String);
                    oparam[273] = oConn.GetINParameter("@InterestSettlement", I_DCI_SaveAll_Deal_Data.InterestSettlement, DbType.String);
                    oparam[274] = oConn.GetINParameter("@OddLot_Settlement", I_DCI_SaveAll_Deal_Data.OddLot_Settlement, DbType.String);
                    oparam[275] = oConn.GetINParameter("@Settlement_Ccy", I_DCI_SaveAll_Deal_Data.Settlement_Ccy, DbType.String);
                    oparam[276] = oConn.GetINParameter("@SpotFactor", I_DCI_SaveAll_Deal_Data.SpotFactor, DbType.String);
                    oparam[277] = oConn.GetINParameter("@Conversion_Factor", I_DCI_SaveAll_Deal_Data.Conversion_Factor, DbType.String);
                    oparam[278] = oConn.GetINParameter("@FX_Ordinary_Interest_Amount", I_DCI_SaveAll_Deal_Data.FX_Ordinary_Interest_Amount, DbType.String);
                    oparam[279] = oConn.GetINParameter("@Debit_Acc_Int", I_DCI_SaveAll_Deal_Data.Debit_Acc_Int, DbType.String);
                    oparam[280] = oConn.GetINParameter("@Debit_Acc_OddInt", I_DCI_SaveAll_Deal_Data.Debit_Acc_OddInt, DbType.String);
                    oparam[281] = oConn.GetINParameter("@Alt_To_Int", I_DCI_SaveAll_Deal_Data.Alt_To_Int, DbType.String);
                    oparam[282] = oConn.GetINParameter("@Alt_To_OddInt", I_DCI_SaveAll_Deal_Data.Alt_To_OddInt, DbType.String);
                    // @Deal_No is an output parameter sized for 100 characters. It is only read
                    // after a successful run, and long.Parse then converts it. Text that is not a
                    // whole number makes the parse throw, which lands in the catch block and rolls
                    // back.
                    oparam[283] = oConn.GetOUTParameter("@Deal_No", 100, DbType.String);
                    var Strsp = "";
                    Strsp = "usp_Deals_CLD";
                    // ExecuteStoredProc reports success as a boolean. Nothing is committed until
                    // the rollover step below, when it applies, has also returned true.
                    if (oConn.ExecuteStoredProc(Strsp, oparam))
                    {
                        // Reason_Code is compared upper-cased, so 'Rollover', 'rollover' and
                        // 'ROLLOVER' all take the rollover path. A null Reason_Code throws here,
                        // after the procedure has already run, and the catch block rolls back.
                        if (I_DCI_SaveAll_Deal_Data.Reason_Code.ToUpper() == "ROLLOVER")
                        {
                            // The parent deal is stamped on the same oConn before any commit. The
                            // commit runs only when this returns true; on false the accessor is
                            // rolled back and the save returns -1 even though the procedure itself
                            // succeeded.
                            if (Update_RolledoverAt_DateTime(I_DCI_SaveAll_Deal_Data.Parent_Deal_Num, I_DCI_SaveAll_Deal_Data.Entered_At, I_DCI_SaveAll_Deal_Data.Entered_By))
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack);
                                // Example: when the procedure writes '100245' into @Deal_No,
                                // I_DealNum becomes 100245 and is returned to the caller.
                                I_DealNum = long.Parse(oparam[283].Value.ToString());
                            }
                            else
                            {
                                oConn.RollBackTransaction();
                                I_DealNum = -1;
                            }
                        }
                        else
                        {
                            // Saves with any other reason code commit straight after the procedure
                            // succeeds, and no parent deal is touched.
                            oConn.CommitTransaction(OnErrorAction.RollBack);
                            I_DealNum = long.Parse(oparam[283].Value.ToString());
                        }

                    }
                    else
                    {
                        // A failed procedure rolls back and yields -1. Callers get this value as
                        // the failure marker; no exception is raised on this path.
                        oConn.RollBackTransaction();
                        I_DealNum = -1;
                    }
                }
                else
                {
                    // In this branch the output sits at index 272, directly after the shared
                    // block. That is why the success paths below read oparam[272] and not
                    // oparam[283] as the CLD branch does.
                    oparam[272] = oConn.GetOUTParameter("@Deal_No", 100, DbType.String);
                    // An empty CAI_ID is sent as the text '0' rather than as an empty string; any
                    // other value is passed as given.
                    if (I_DCI_SaveAll_Deal_Data.CAI_ID != "")
                    {
                        oparam[273] = oConn.GetINParameter("@CAI_ID", I_DCI_SaveAll_Deal_Data.CAI_ID, DbType.String);
                    }
                    else
                    {
                        oparam[273] = oConn.GetINParameter("@CAI_ID", "0", DbType.String);
                    }

                    oparam[274] = oConn.GetINParameter("@LP_Trade_Done_At", I_DCI_SaveAll_Deal_Data.LP_Trade_Done_At, DbType.String);

                    oparam[275] = oConn.GetINParameter("@Actual_Margin_Per_Annum", I_DCI_SaveAll_Deal_Data.Actual_Margin_Per_Annum, DbType.String);//PCIP-13800
                    oparam[276] = oConn.GetINParameter("@ClientType", I_DCI_SaveAll_Deal_Data.ClientType, DbType.String);//PCIP-13813
                    oparam[277] = oConn.GetINParameter("@PrincipalProtected_YN", I_DCI_SaveAll_Deal_Data.PrincipalProtected_YN, DbType.String);//PCIP-13813
                    oparam[278] = oConn.GetINParameter("@Actual_RM_Margin_Pct", I_DCI_SaveAll_Deal_Data.Actual_RM_Margin_Pct, DbType.String);//PCIP-13813
                    oparam[279] = oConn.GetINParameter("@Principal_Protection_Pct", I_DCI_SaveAll_Deal_Data.Principal_Protection_Pct, DbType.String);//PCIP-13813
                    oparam[280] = oConn.GetINParameter("@Principal_Protection_Cost", I_DCI_SaveAll_Deal_Data.Principal_Protection_Cost, DbType.String);//PCIP-13813
                    oparam[281] = oConn.GetINParameter("@Principal_Protection_Cost_Amt", I_DCI_SaveAll_Deal_Data.Principal_Protection_Cost_Amt, DbType.String);
                    oparam[282] = oConn.GetINParameter("@MktPrem_FS_BankBuy_Option", I_DCI_SaveAll_Deal_Data.MktPrem_FS_BankBuy_Option, DbType.String);
                    oparam[283] = oConn.GetINParameter("@MktPrem_FS_BankSell_Option", I_DCI_SaveAll_Deal_Data.MktPrem_FS_BankSell_Option, DbType.String);
                    oparam[284] = oConn.GetINParameter("@PremiumReceivable_FS", I_DCI_SaveAll_Deal_Data.PremiumReceivable_FS, DbType.String);
                    oparam[285] = oConn.GetINParameter("@PremiumPayable_FS", I_DCI_SaveAll_Deal_Data.PremiumPayable_FS, DbType.String);
                    oparam[286] = oConn.GetINParameter("@FX_Product_Type", I_DCI_SaveAll_Deal_Data.FX_Product_Type, DbType.String);
                    oparam[287] = oConn.GetINParameter("@FX_Far_Strike_Flag_YN", I_DCI_SaveAll_Deal_Data.FX_Far_Strike_Flag_YN, DbType.String);
                    oparam[288] = oConn.GetINParameter("@FX_Far_Strike", I_DCI_SaveAll_Deal_Data.FX_Far_Strike, DbType.String);
                    oparam[289] = oConn.GetINParameter("@Ccy3_Amt", I_DCI_SaveAll_Deal_Data.Ccy3_Amt, DbType.String);
                    oparam[290] = oConn.GetINParameter("@Volatility_FS", I_DCI_SaveAll_Deal_Data.Volatility_FS, DbType.String);//param for hedging accounting engine
                    oparam[291] = oConn.GetINParameter("@GoodOrderStrikeRate_FS", I_DCI_SaveAll_Deal_Data.GoodOrderStrikeRate_FS, DbType.String);//param for hedging accounting engine
                    oparam[292] = oConn.GetINParameter("@DC_Actual_RM_Margin_Amt", I_DCI_SaveAll_Deal_Data.DC_Actual_RM_Margin_Amt, DbType.String);//param for hedging accounting engine
                    oparam[293] = oConn.GetINParameter("@BC_Actual_RM_Margin_Amt", I_DCI_SaveAll_Deal_Data.BC_Actual_RM_Margin_Amt, DbType.String);//param for hedging accounting engine
                    oparam[294] = oConn.GetINParameter("@Notional_FS", I_DCI_SaveAll_Deal_Data.Notional_FS, DbType.String);//param for hedging accounting engine
                    oparam[295] = oConn.GetINParameter("@InterestAmount_FS", I_DCI_SaveAll_Deal_Data.InterestAmount_FS, DbType.String);//param for hedging accounting engine
                    oparam[296] = oConn.GetINParameter("@OrdinaryIntAmount_FS", I_DCI_SaveAll_Deal_Data.OrdinaryIntAmount_FS, DbType.String);//param for hedging accounting engine
                    oparam[297] = oConn.GetINParameter("@RepaymentFS", I_DCI_SaveAll_Deal_Data.RepaymentFS, DbType.String);
                    oparam[298] = oConn.GetINParameter("@FX_Internal_Product_Type", I_DCI_SaveAll_Deal_Data.FX_Internal_Product_Type, DbType.String);//param for hedging accounting engine
                    oparam[299] = oConn.GetINParameter("@TaxRate", I_DCI_SaveAll_Deal_Data.TaxRate, DbType.String);//param for New ADV shortfall calculations

                    // Index 300 is the last slot of the 301-slot array. Any further parameter for
                    // non-CLD products needs the size set near the top of the method raised as
                    // well.
                    oparam[300] = oConn.GetINParameter("@FV_Sales_Profit", I_DCI_SaveAll_Deal_Data.FV_Sales_Profit.ToString(), DbType.String);


                    var Strsp = "";
                    // Same commit and rollover rules as the CLD branch. Only the procedure name
                    // and the position of @Deal_No differ.
                    Strsp = "usp_Deals";
                    if (oConn.ExecuteStoredProc(Strsp, oparam))
                    {
                        if (I_DCI_SaveAll_Deal_Data.Reason_Code.ToUpper() == "ROLLOVER")
                        {                            
                            if (Update_RolledoverAt_DateTime(I_DCI_SaveAll_Deal_Data.Parent_Deal_Num, I_DCI_SaveAll_Deal_Data.Entered_At, I_DCI_SaveAll_Deal_Data.Entered_By))
                            {
                                oConn.CommitTransaction(OnErrorAction.RollBack);
                                // Reads the deal number from index 272, where this branch placed
                                // @Deal_No.
                                I_DealNum = long.Parse(oparam[272].Value.ToString());
                            }
                            else
                            {
                                oConn.RollBackTransaction();
                                I_DealNum = -1;
                            }
                        }
                        else
                        {
                            oConn.CommitTransaction(OnErrorAction.RollBack);
                            I_DealNum = long.Parse(oparam[272].Value.ToString());
                        }
                    }
                    else
                    {
                        oConn.RollBackTransaction();
                        I_DealNum = -1;
                    }
                }


            }
            catch (Exception ex)
            {
                // Any exception raised after the accessor was obtained rolls back and is rethrown
                // to the caller. Examples are an index beyond the array size, a null Reason_Code
                // or a failed long.Parse of the output.
                oConn.RollBackTransaction();
                throw ex;
            }
            finally
            {
                // Clears only the reference. Since Update_RolledoverAt_DateTime depends on this
                // field, it cannot be used again after this point without a fresh accessor.
                oConn = null;
            }
            // Reached only when no exception occurred. The value is either the parsed deal number
            // or -1.
            return I_DealNum;
        }


        /// <summary>
        /// Hands out the next DCD deal number from the LatestDealNumber counter row. It increments
        /// the row, commits, then reads the row back. Example: a stored 5000 becomes 5001 and 5001
        /// is returned. Returns -1 when the update reports failure or when no row with producttype
        /// 'DCD' exists. The I_ProductCode argument does not change the product type used, which is
        /// fixed in the SQL.
        /// </summary>
        public Int64 GetLatestDCDDealNo(string I_ProductCode, string I_Mode)
        {
            try
            {

                SQL = new StringBuilder();
                // Connects straight to the DCD database, so LatestDealNumber is named without a
                // database prefix.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.DCDDBName);
                // The rowlock hint keeps the lock during the increment to the counter row instead
                // of a wider lock.
                SQL.AppendLine(" Update LatestDealNumber With (rowlock) ");
                SQL.AppendLine(" Set dealnumber = dealnumber + 1 ");
                SQL.AppendLine(" where producttype = 'DCD' ");

                // The increment is committed before the read. The number is therefore used up even
                // if the caller never saves a deal with it.
                if (oConn.ExecuteSQL(SQL.ToString()))
                {
                    oConn.CommitTransaction(OnErrorAction.RollBack);
                    SQL = null;
                    SQL = new StringBuilder();
                    SQL.AppendLine(" Select DealNumber from LatestDealNumber where ProductType = 'DCD' ");
                    // The same SELECT is sent twice: once to check that a row exists and once to
                    // read DealNumber from the first row. A DealNumber that is not an integer
                    // makes Int64.Parse throw, and the exception is rethrown to the caller.
                    if (oConn.GetDataTable(SQL.ToString()).Rows.Count > 0)
                    {
                        return Int64.Parse(oConn.GetDataTable(SQL.ToString()).Rows[0]["DealNumber"].ToString());
                    }

                    return -1;
                }
                else
                {
                    oConn.RollBackTransaction();
                    return -1;
                }

            }

            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        public void GetLatestRFQDealNo(ref Int64 O_LatestRFQDealNumber)
        {
            IDbDataParameter[] oparamm = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparamm[0] = oConn.GetINParameter("@PRODUCTTYPE", "DCDRFQ", DbType.String);
                oparamm[1] = oConn.GetINParameter("@CountOfRFQs", "1", DbType.String);
                oparamm[2] = oConn.GetOUTParameter("@LastRFQId", 100, DbType.String);
                string strsp = "";
                // The '..' form names the procedure in the DCD database under its default schema.
                // This lets it run over a connection opened to the common database.
                strsp = PELRORIO_DBN.Instance().DCDDBName + "..Get_Latest_DCDRFQID";
                if (oConn.ExecuteStoredProc(strsp, oparamm))
                {
                    // DBNull and whitespace-only output both map to 0. They are not treated as
                    // errors.
                    if (Convert.IsDBNull(oparamm[2].Value) || oparamm[2].Value.ToString().Trim() == "")
                    {
                        O_LatestRFQDealNumber = 0;
                    }
                    else
                    {
                        // Convert.ToInt64 throws on text that is not a whole number, and the catch
                        // below reaches that case.
                        O_LatestRFQDealNumber = Convert.ToInt64(oparamm[2].Value.ToString());
                    }
                }
                else
                {
                    O_LatestRFQDealNumber = 0;
                }

            }
            catch (Exception el)
            {
                // The ref value is set to 0 before rethrowing, so a caller that catches the
                // exception still sees 0. The new Exception carries only the message; the original
                // type, stack and inner exception are not kept.
                O_LatestRFQDealNumber = 0;
                throw new Exception(el.Message);
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Stores one RFQ record as XML through usp_RFQ_XML. It returns the RFQ id it sent, or -1
        /// when the procedure reports failure. An RFQID of 0 means a new id is fetched through
        /// GetLatestRFQDealNo; any other RFQID is reused as given, so saving the same RFQ again
        /// sends the same id.
        /// </summary>
        public Int64 DB_Save_PriceLog(DCI_SaveAll_RFQ_Data I_DCI_SaveAll_RFQ_Data, string I_ProductCode, string I_Mode)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[2];
            Int64 I_DealNum = 0;
            string strXMLToSave;
            // A one-element array lets the record go through ToList and the ToDataTable extension,
            // which yields a table with one row.
            DCI_SaveAll_RFQ_Data[] oDCI_RFQ_Data = new DCI_SaveAll_RFQ_Data[1];
            // GetXml uses the DataSet name 'RFQ' as the root element and the table name
            // 'RFQDetails' as the element of each row. The XML therefore has the shape
            // <RFQ><RFQDetails>…</RFQDetails></RFQ> with the record's values inside.
            DataSet oDataSet = new DataSet("RFQ");
            try
            {
                if (I_DCI_SaveAll_RFQ_Data.RFQID == 0)
                {
                    // GetLatestRFQDealNo opens its own accessor and sets oConn to null in its
                    // finally block. That is why oConn is fetched again below, after the id is
                    // known.
                    GetLatestRFQDealNo(ref I_DealNum);
                }
                else
                    I_DealNum = I_DCI_SaveAll_RFQ_Data.RFQID;

                if (I_DealNum != -1)
                {
                    oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                    oDCI_RFQ_Data[0] = I_DCI_SaveAll_RFQ_Data;
                    DataTable dtDeal = oDCI_RFQ_Data.ToList().ToDataTable();
                    dtDeal.TableName = "RFQDetails";
                    oDataSet.Tables.Add(dtDeal);
                    // GetXml writes the data only, without an inline schema, and that text is what
                    // the procedure receives in @xmlDeals.
                    strXMLToSave = oDataSet.GetXml();
                    oparam[0] = oConn.GetINParameter("@xmlDeals", strXMLToSave.ToString(), DbType.String);
                    // The id goes to the procedure as text in its own parameter, next to the XML.
                    // Example: id 7342 is sent as '7342'.
                    oparam[1] = oConn.GetINParameter("@RFQID", I_DealNum.ToString(), DbType.String);
                    var Strsp = "";
                    Strsp = "usp_RFQ_XML";
                    if (oConn.ExecuteStoredProc(Strsp, oparam))
                    {
                        // The returned value is the id this method sent. The procedure has no
                        // output parameter here, so nothing it produces is read back.
                        oConn.CommitTransaction(OnErrorAction.RollBack);
                        return I_DealNum;
                    }
                    else
                    {
                        oConn.RollBackTransaction();
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }

            }
            catch (Exception ex)
            {
                oConn.RollBackTransaction();
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        public Boolean DB_Save_RouteToDealerRFQ(Request_DCI_RouteToDealer_RFQData oReq_RouteToDealerData)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[3];
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam[0] = oConn.GetINParameter("@xmlData", oReq_RouteToDealerData.DealLifeCycleXSD, DbType.String);
                oparam[1] = oConn.GetINParameter("@DCDRFQID", oReq_RouteToDealerData.DCDRFQID, DbType.String);
                oparam[2] = oConn.GetOUTParameter("@TransactionStatus", 100, DbType.String);
                Boolean TransactionStatus = false;
                var Strsp = "";
                Strsp = "usp_DealLifeCycle_XML";
                if (oConn.ExecuteStoredProc(Strsp, oparam))
                {
                    if (Convert.IsDBNull(oparam[2].Value) || oparam[2].Value.ToString().Trim() == "")
                    {
                        TransactionStatus = false;
                    }
                    else
                    {
                        // The comparison is exact and does not trim, so values such as ' 1' or
                        // '1.0' count as false.
                        if (oparam[2].Value.ToString() == "1")
                        {
                            TransactionStatus = true;
                        }
                    }
                }
                else
                {
                    TransactionStatus = false;
                }
                return TransactionStatus;
            }
            catch (Exception ex)
            {

                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        /// <summary>
        /// Sets Rollover_At and Rollover_By on the Processing_Status row whose Deal_Num equals
        /// I_DealNum and returns the accessor's success flag. It uses the accessor already held in
        /// oConn, so it must run inside DB_SaveAll_DCI_Data, after the deal procedure and before
        /// the commit. The time written comes from Core_Date.PelroRioCurrentDateTime() turned into
        /// text; it is not the I_Rollover_At argument.
        /// </summary>
        public Boolean Update_RolledoverAt_DateTime(string I_DealNum, string I_Rollover_At, string I_User)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[3];
            try
            {

                SQL = new StringBuilder();
                SQL.AppendLine(" Update Processing_Status ");
                SQL.AppendLine(" Set Rollover_At = @I_Rollover_At, Rollover_By = @I_User  ");
                SQL.AppendLine("  where Deal_Num = @I_DealNum ");
                oparam[0] = oConn.GetINParameter("@I_DealNum", I_DealNum, DbType.String);
                oparam[1] = oConn.GetINParameter("@I_Rollover_At", Core_Date.PelroRioCurrentDateTime().ToString(), DbType.String);
                oparam[2] = oConn.GetINParameter("@I_User", I_User, DbType.String);

                // The boolean goes straight back to DB_SaveAll_DCI_Data, which commits on true and
                // rolls back on false.
                return oConn.ExecuteSQL(SQL.ToString(), oparam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Only SQL is cleared. oConn is left alone because the calling save still needs it
                // to commit or roll back.
                SQL = null;
            }
        }

        /// <summary>
        /// Writes I_DealNum into CLTM_Trade_No of the Customer_limit_traffic_monitor row whose
        /// CLTM_ID equals I_FEA_ID, and returns the accessor's success flag. Both values are sent
        /// as string parameters.
        /// </summary>
        public Boolean Update_Deal_number_in_FEA_Monitor(string I_DealNum, string I_FEA_ID)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[2];
            try
            {


                SQL = new StringBuilder();
                // Connects to the customer database, where Customer_limit_traffic_monitor is named
                // without a database prefix.
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.AppendLine(" Update Customer_limit_traffic_monitor ");
                SQL.AppendLine(" Set CLTM_Trade_No = @I_DealNum  ");
                SQL.AppendLine("  where CLTM_ID = @I_FEA_ID ");
                oparam[0] = oConn.GetINParameter("@I_DealNum", I_DealNum, DbType.String);
                oparam[1] = oConn.GetINParameter("@I_FEA_ID", I_FEA_ID, DbType.String);

                return oConn.ExecuteSQL(SQL.ToString(), oparam);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Sets RFQ_Status and DealNum on the DCD_RFQ row with the given RFQ_ID. The table is
        /// reached in the DCD database by a qualified name over a common-database connection. The
        /// result is the accessor's success flag.
        /// </summary>
        public Boolean DB_Update_DCDRFQ_STATUS_OnDealSave(Request_DCI_UpdateRFQStatus oReqUpdateRFQStatus)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[4];
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam[0] = oConn.GetINParameter("@NewRFQStatus", oReqUpdateRFQStatus.NewRFQStatus, DbType.String);
                oparam[1] = oConn.GetINParameter("@DCDRFQId", oReqUpdateRFQStatus.DCDRFQID, DbType.String);
                oparam[2] = oConn.GetINParameter("@DealNum", oReqUpdateRFQStatus.DCDDealNumber, DbType.String);
                // @NoteMasterId is always added to the list, even when the SQL below does not
                // refer to it.
                oparam[3] = oConn.GetINParameter("@NoteMasterId", oReqUpdateRFQStatus.NoteMasterId, DbType.String);

                // Only the database name is joined into the text, because table names cannot be
                // passed as parameters. Every value goes in through an @ parameter.
                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ with (rowlock)");
                SQL.AppendLine(" SET RFQ_Status=@NewRFQStatus ");
                SQL.AppendLine(" ,DealNum =@DealNum ");
                // Note_Master_Id is overwritten only when a non-blank NoteMasterId is supplied; a
                // blank one leaves the stored value as it is. A null NoteMasterId throws at Trim.
                if (oReqUpdateRFQStatus.NoteMasterId.Trim() != "")
                {
                    SQL.AppendLine(" ,Note_Master_Id =@NoteMasterId ");
                }
                SQL.AppendLine(" WHERE RFQ_ID =@DCDRFQId ");
                return oConn.ExecuteSQL(SQL.ToString(), oparam);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Updates the new and the old DCD_RFQ rows for a route-to-dealer change, then the
        /// DealLifeCycle row of the old RFQ, as a chain in which every statement must affect at
        /// least one row. Step one sets status and deal number on the new RFQ. Step two sets the
        /// same status on the old RFQ and records the new id in its RFQ_Misc2. Step three depends
        /// on the status: 'R' marks the life-cycle row as rejected, while 'D' writes the deal
        /// number, action stamps and an extended status bitmap. Any other status returns false.
        /// </summary>
        public Boolean DB_Update_DCDRFQ_STATUS_RouteToDealer(Request_DCI_UpdateRouteToDealerRFQStatus oReq)
        {
            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                IDbDataParameter[] oparam = new IDbDataParameter[4];
                oparam[0] = oConn.GetINParameter("@NewRFQStatus", oReq.NewRFQStatus, DbType.String);
                // @OldDCDRFQId is supplied with this first statement, although its WHERE clause
                // filters only on the new id.
                oparam[1] = oConn.GetINParameter("@OldDCDRFQId", oReq.OLD_DCDRFQID, DbType.String);
                oparam[2] = oConn.GetINParameter("@NewDCDRFQId", oReq.NEW_DCDRFQID, DbType.String);
                oparam[3] = oConn.GetINParameter("@DealNum", oReq.DCDDealNumber, DbType.String);

                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ with (rowlock) ");
                SQL.AppendLine(" SET RFQ_Status=@NewRFQStatus ");
                SQL.AppendLine("    ,DealNum =@DealNum ");
                SQL.AppendLine(" WHERE RFQ_ID =@NewDCDRFQId ");
                // ExecuteSQL reports the affected-row count through this ref variable. It is reset
                // to 0 before each later statement, so a count left over from one statement cannot
                // pass the next check.
                int i = 0;
                if (oConn.ExecuteSQL(SQL.ToString(), oparam, ref i))
                {
                    // Zero rows means no DCD_RFQ row carries the new id. The chain then stops with
                    // false before the old row is touched.
                    if (i > 0)
                    {
                        i = 0;
                        SQL = new StringBuilder();
                        IDbDataParameter[] oparam1 = new IDbDataParameter[3];
                        oparam1[0] = oConn.GetINParameter("@NewRFQStatus", oReq.NewRFQStatus, DbType.String);
                        oparam1[1] = oConn.GetINParameter("@OldDCDRFQId", oReq.OLD_DCDRFQID, DbType.String);
                        oparam1[2] = oConn.GetINParameter("@NewDCDRFQId", oReq.NEW_DCDRFQID, DbType.String);

                        SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..DCD_RFQ with (rowlock) ");
                        SQL.AppendLine(" SET RFQ_Status=@NewRFQStatus ");
                        SQL.AppendLine(" ,RFQ_Misc2 =@NewDCDRFQId ");
                        SQL.AppendLine(" WHERE RFQ_ID =@OldDCDRFQId ");
                        if (oConn.ExecuteSQL(SQL.ToString(), oparam1, ref i))
                        {
                            // The status is trimmed and upper-cased, so ' r ' is handled the same
                            // as 'R'.
                            if (i > 0 && oReq.NewRFQStatus.Trim().ToUpper() == "R")
                            {
                                IDbDataParameter[] oparam2 = new IDbDataParameter[2];
                                oparam2[0] = oConn.GetINParameter("@OldDCDRFQId1", oReq.OLD_DCDRFQID, DbType.String);
                                oparam2[1] = oConn.GetINParameter("@LoginID", oReq.LoginID, DbType.String);

                                SQL = new StringBuilder();
                                i = 0;
                                // GETDATE() stamps the rejection with the database server's clock,
                                // while the rejecting user comes from LoginID.
                                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + @"..DealLifeCycle with (rowlock) ");
                                SQL.AppendLine("SET DLC_MO_CU_Rejection_Flag = 'Y' " );
                                SQL.AppendLine(",DLC_FO_DC_Rejected_At = GETDATE() ");
                                SQL.AppendLine(",DLC_FO_DC_Rejected_By = @LoginID ");
                                SQL.AppendLine("WHERE DLC_Trade_Req_RFQ_ID = @OldDCDRFQId1");                             

                                if (oConn.ExecuteSQL(SQL.ToString(), oparam2, ref i))
                                {
                                    if (i > 0)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }

                            }
                            else if (i > 0 && oReq.NewRFQStatus.Trim().ToUpper() == "D")
                            {
                                // For 'D' the current DLC_Global_Status_Bitmap is read first. A
                                // 'Y' can then be inserted after its third character before the
                                // row is written back.
                                string strBMP = "";
                                SQL = new StringBuilder();
                                IDbDataParameter[] oparam2 = new IDbDataParameter[1];
                                oparam2[0] = oConn.GetINParameter("@OldDCDRFQId111", oReq.OLD_DCDRFQID, DbType.String);
                                // The nolock hint lets this read see uncommitted changes from
                                // other sessions.
                                SQL.AppendLine("SELECT DLC_Global_Status_Bitmap FROM " + PELRORIO_DBN.Instance().CommonDBName + @"..DealLifeCycle with (nolock) ");
                                SQL.AppendLine("WHERE DLC_Trade_Req_RFQ_ID=@OldDCDRFQId111");
                                // Convert.ToString turns both DBNull and null into an empty
                                // string. Either case takes the default branch below.
                                strBMP = Convert.ToString(oConn.ExecuteScalar(SQL.ToString(), oparam2,""));
                                if (String.IsNullOrEmpty(strBMP))
                                {
                                    // With no bitmap on record, this fixed 16-character default is
                                    // written as it is, without the insertion done in the else
                                    // branch.
                                    strBMP = "YYNNNNNNNNNNNNNN";
                                }
                                else
                                {
                                    // Inserts 'Y' after the first three characters and keeps
                                    // everything after them, so the bitmap grows by one character.
                                    // Example: 'YNNNNN' becomes 'YNN' + 'Y' + 'NNN' = 'YNNYNNN'. A
                                    // non-empty bitmap shorter than three characters makes
                                    // Substring throw ArgumentOutOfRangeException.
                                    strBMP = strBMP.Substring(0, 3) + "Y" + strBMP.Substring(3, strBMP.Length - 3);

                                }
                                // oparam1 is replaced by a new four-slot array for the final
                                // update. The three-slot array from step two is no longer needed.
                                oparam1 = new IDbDataParameter[4];
                                oparam1[0] = oConn.GetINParameter("@OldDCDRFQId1", oReq.OLD_DCDRFQID, DbType.String);
                                oparam1[1] = oConn.GetINParameter("@DealNumber", oReq.DCDDealNumber, DbType.String);
                                oparam1[2] = oConn.GetINParameter("@LoginID", oReq.LoginID, DbType.String);
                                oparam1[3] = oConn.GetINParameter("@DLC_Global_Status_Bitmap", strBMP, DbType.String);

                                SQL = new StringBuilder();
                                i = 0;
                                SQL.AppendLine("UPDATE " + PELRORIO_DBN.Instance().CommonDBName + @"..DealLifeCycle with (rowlock) ");
                                SQL.AppendLine(" SET ");
                                SQL.AppendLine(" DLC_Deal_No = @DealNumber ,");
                                SQL.AppendLine(" DLC_FO_DC_CP_Limit_Check_Failed_By = @LoginID,");
                                SQL.AppendLine(" DLC_FO_DC_CP_Limit_Check_Failed_At =GETDATE() ,");
                                SQL.AppendLine(" DLC_FO_DC_Action_By = @LoginID ,");
                                SQL.AppendLine(" DLC_FO_DC_Action_At = GETDATE(),");
                                SQL.AppendLine(" DLC_Updated_At = GETDATE(),");
                                SQL.AppendLine(" DLC_Updated_By = @LoginID,");
                                // The color code is set to the four-letter text 'NULL' in quotes,
                                // which is stored as text and not as a database null.
                                SQL.AppendLine(" DLC_Global_Status_Color_Code = 'NULL',");
                                SQL.AppendLine(" DLC_Global_Status_Bitmap = @DLC_Global_Status_Bitmap");
                                SQL.AppendLine(" WHERE DLC_Trade_Req_RFQ_ID = @OldDCDRFQId1");
                                if (oConn.ExecuteSQL(SQL.ToString(), oparam1, ref i))
                                {
                                    if (i > 0)
                                    {
                                        return true;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        /// <summary>
        /// Reads the execution report for an RFQ from FXO_Price_Response_Details in the customer
        /// database and copies the first matching row into a response. ResponseStatus is true only
        /// when a row exists and its FPRD_External_Execution_ID is not null. Otherwise the response
        /// comes back with status false and its fields left at their defaults. Null columns become
        /// 'NA', except the display flag, which defaults to 'N'.
        /// </summary>
        public Response_DCI_ExecutionDetails DB_Get_Order_Execution_Details(Request_DCI_ExecutionDetails oReqExecDtl)
        {
            try
            {
                IDbDataParameter[] oparam = new IDbDataParameter[1];
                Response_DCI_ExecutionDetails oRes_ExecDetial = new Response_DCI_ExecutionDetails();

                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                SQL.Append(" SELECT FPRD_External_Execution_ID, FPRD_Exec_Notional, FPRD_Exec_Deal_Pair, FPRD_Exec_Strike, FPRD_Exec_Spot, FPRD_Exec_Depo_Ccy,  ");
                SQL.Append(" FPRD_Exec_Prem_Ccy, FPRD_Exec_Premium_Amt, FPRD_Exec_Vol,  FPRD_Exec_Option_Cut, FPRD_Exec_PelroRio_Option_Cut, ");
                SQL.Append(" FPRD_Exec_Trade_Date, FPRD_Exec_Value_Date,\tFPRD_Exec_Fixing_Date, FPRD_Exec_Maturity_date, FPRD_Exec_Buy_Sell, FPRD_Exec_Call_Put, FPRD_Exec_Display_YN ");
                SQL.Append(" FROM  FXO_Price_Response_Details with (nolock) ");
                SQL.Append(" WHERE FPRD_RFQ_Request_ID =@EnternalRFQID ");
                // The lookup key is the request id with the character '1' appended. Example: an
                // EnternalRFQID of '4512' is searched as '45121'.
                oparam[0] = oConn.GetINParameter("@EnternalRFQID", oReqExecDtl.EnternalRFQID + "1", DbType.String);
                // Only Rows[0] is read below. Any further rows for the same key are ignored.
                DataTable dtExecutionDtls = oConn.GetDataTable(SQL.ToString(), oparam);
                if (dtExecutionDtls.Rows.Count > 0)
                {
                    // A row without an external execution id is treated as having no execution. No
                    // field is copied and the status stays false.
                    if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_External_Execution_ID"]))
                    {
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Notional"]))
                            oRes_ExecDetial.Notional = dtExecutionDtls.Rows[0]["FPRD_Exec_Notional"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Notional = "NA";
                        // Slashes, hyphens and spaces are removed from the pair, so 'EUR/USD',
                        // 'EUR-USD' and 'EUR USD' all become 'EURUSD'.
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Deal_Pair"]))
                            oRes_ExecDetial.Deal_Pair = dtExecutionDtls.Rows[0]["FPRD_Exec_Deal_Pair"].ToString().Trim().Replace("/", "").Replace("-", "").Replace(" ", "") ?? "";
                        else
                            oRes_ExecDetial.Deal_Pair = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Strike"]))
                            oRes_ExecDetial.Strike = dtExecutionDtls.Rows[0]["FPRD_Exec_Strike"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Strike = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Spot"]))
                            oRes_ExecDetial.Spot = dtExecutionDtls.Rows[0]["FPRD_Exec_Spot"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Spot = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Depo_Ccy"]))
                            oRes_ExecDetial.Depo_Ccy = dtExecutionDtls.Rows[0]["FPRD_Exec_Depo_Ccy"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Depo_Ccy = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Prem_Ccy"]))
                            oRes_ExecDetial.Prem_Ccy = dtExecutionDtls.Rows[0]["FPRD_Exec_Prem_Ccy"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Prem_Ccy = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Premium_Amt"]))
                            oRes_ExecDetial.Premium_Amt = dtExecutionDtls.Rows[0]["FPRD_Exec_Premium_Amt"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Premium_Amt = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Vol"]))
                            oRes_ExecDetial.Vol = dtExecutionDtls.Rows[0]["FPRD_Exec_Vol"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Vol = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Trade_Date"]))
                            oRes_ExecDetial.Trade_Date = dtExecutionDtls.Rows[0]["FPRD_Exec_Trade_Date"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Trade_Date = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Value_Date"]))
                            oRes_ExecDetial.Value_Date = dtExecutionDtls.Rows[0]["FPRD_Exec_Value_Date"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Value_Date = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Fixing_Date"]))
                            oRes_ExecDetial.Fixing_Date = dtExecutionDtls.Rows[0]["FPRD_Exec_Fixing_Date"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Fixing_Date = "NA";
                        // The SELECT names the column FPRD_Exec_Maturity_date, while this line
                        // reads FPRD_Exec_Maturity_Date. DataRow lookup by name falls back to a
                        // case-insensitive match when no exact match exists, so both refer to the
                        // same column.
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Maturity_Date"]))
                            oRes_ExecDetial.Maturity_date = dtExecutionDtls.Rows[0]["FPRD_Exec_Maturity_Date"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Maturity_date = "NA";
                        // The option cut comes from the PelroRio-specific column, not
                        // FPRD_Exec_Option_Cut, even though both are selected.
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_PelroRio_Option_Cut"]))
                            oRes_ExecDetial.Option_Cut = dtExecutionDtls.Rows[0]["FPRD_Exec_PelroRio_Option_Cut"].ToString() ?? "";
                        else
                            oRes_ExecDetial.Option_Cut = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Buy_Sell"]))
                            oRes_ExecDetial.BuySell = dtExecutionDtls.Rows[0]["FPRD_Exec_Buy_Sell"].ToString() ?? "";
                        else
                            oRes_ExecDetial.BuySell = "NA";
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Call_Put"]))
                            oRes_ExecDetial.CallPut = dtExecutionDtls.Rows[0]["FPRD_Exec_Call_Put"].ToString() ?? "";
                        else
                            oRes_ExecDetial.CallPut = "NA";
                        // Only the first character of the display flag is kept; for example 'Yes'
                        // becomes 'Y'. An empty, non-null value here would make Substring(0, 1)
                        // throw.
                        if (!Convert.IsDBNull(dtExecutionDtls.Rows[0]["FPRD_Exec_Display_YN"]))
                            oRes_ExecDetial.Display_ExecutionReport_YN = dtExecutionDtls.Rows[0]["FPRD_Exec_Display_YN"].ToString().Substring(0, 1);
                        else
                            oRes_ExecDetial.Display_ExecutionReport_YN = "N";
                        oRes_ExecDetial.ResponseStatus = true;
                    }
                    else
                    {
                        oRes_ExecDetial.ResponseStatus = false;
                    }
                }
                else
                {
                    oRes_ExecDetial.ResponseStatus = false;
                }

                return oRes_ExecDetial;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        public DCI_InsertUCPTablesFromPCI_Response DB_Save_UCPTablesFromPCI(DCI_InsertUCPTablesFromPCI_Request oReq)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[3];
            DCI_InsertUCPTablesFromPCI_Response oRes = new DCI_InsertUCPTablesFromPCI_Response();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                oparam[0] = oConn.GetINParameter("@RFQ_Id", oReq.RFQID, DbType.String);
                oparam[1] = oConn.GetINParameter("@DealNo", oReq.DealNo, DbType.String);
                oparam[2] = oConn.GetOUTParameter("@NoteMasterID", 100, DbType.String);
                var Strsp = "";
                // The procedure lives in the common database and is called by its qualified name
                // over the customer-database connection opened above.
                Strsp = PELRORIO_DBN.Instance().CommonDBName + "..usp_InsertUCPTablesFromPCI";
                if (oConn.ExecuteStoredProc(Strsp, oparam))
                {
                    if (Convert.IsDBNull(oparam[2].Value) || oparam[2].Value.ToString().Trim() == "")
                    {
                        oRes.ResponseStatus = false;
                    }
                    else
                    {
                        oRes.NoteMasterID = oparam[2].Value.ToString();
                        oRes.ResponseStatus = true;
                    }
                }
                else
                {
                    oRes.ResponseStatus = false;
                }
                return oRes;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Calls Usp_InsertEmailRecordForPCI with a note master id and a login id. The procedure
        /// has no output parameter, so ResponseStatus simply reflects whether the run succeeded.
        /// </summary>
        public DCI_InsertEmailRecordForPCI_Response DB_Save_EmailRecordForPCI(DCI_InsertEmailRecordForPCI_Request oReq)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[2];
            DCI_InsertEmailRecordForPCI_Response oRes = new DCI_InsertEmailRecordForPCI_Response();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                oparam[0] = oConn.GetINParameter("@Note_Master_id", oReq.Note_Master_id, DbType.String);               
                oparam[1] = oConn.GetINParameter("@Login_ID", oReq.LoginID, DbType.String);                
                var Strsp = "";
                Strsp = PELRORIO_DBN.Instance().CommonDBName + "..Usp_InsertEmailRecordForPCI";
                if (oConn.ExecuteStoredProc(Strsp, oparam))
                {                
                    oRes.ResponseStatus = true;                   
                }
                else
                {
                    oRes.ResponseStatus = false;
                }
                return oRes;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Sets RollOver_At and RollOver_By on the parent deal's row of Processing_Status in the
        /// DCD database. ResponseStatus reflects ExecuteSQL's boolean, and exceptions are rethrown.
        /// </summary>
        public Response_DCI_RollOver_Update_ParentDeal DB_RollOver_Update_ParentDeal(Request_DCI_RollOver_Update_ParentDeal oReq)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[2];
            Response_DCI_RollOver_Update_ParentDeal oRes = new Response_DCI_RollOver_Update_ParentDeal();

            try
            {
                SQL = new StringBuilder();
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam[0] = oConn.GetINParameter("@ParentDealNumber", oReq.ParentDealNumber, DbType.String);
                oparam[1] = oConn.GetINParameter("@RollOver_By_LoginID", oReq.RollOver_By_LoginID, DbType.String);

                SQL.AppendLine(" UPDATE " + PELRORIO_DBN.Instance().DCDDBName + "..Processing_Status with (rowlock)");
                // The rollover time comes from the database server through GETDATE().
                // Update_RolledoverAt_DateTime instead sends a time built in the application.
                SQL.AppendLine(" SET RollOver_At = GETDATE(),");
                SQL.AppendLine(" RollOver_By = @RollOver_By_LoginID");
                
                SQL.AppendLine("  WHERE Deal_Num = @ParentDealNumber");

                if (oConn.ExecuteSQL(SQL.ToString(), oparam))
                {
                    oRes.ResponseStatus = true;
                }
                else
                {
                    oRes.ResponseStatus = false;
                }

                return oRes;
            }
            catch (Exception ex)
            {
                oRes.ResponseStatus = false;
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }

        }

        public DCI_InsertUCPTablesFromPCI_TradeIdea_Response DB_Save_UCPTablesFromPCI_TradeIdea(DCI_InsertUCPTablesFromPCI_TradeIdea_Request oReq)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[3];
            DCI_InsertUCPTablesFromPCI_TradeIdea_Response oRes = new DCI_InsertUCPTablesFromPCI_TradeIdea_Response();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                oparam[0] = oConn.GetINParameter("@RFQ_Id", oReq.RFQID, DbType.String);
                oparam[1] = oConn.GetOUTParameter("@NoteMasterID", 100, DbType.String);                
                var Strsp = "";
                Strsp = PELRORIO_DBN.Instance().CommonDBName + "..usp_InsertUCPTablesFromPCI_TradeIdea";
                if (oConn.ExecuteStoredProc(Strsp, oparam))
                {
                    if (Convert.IsDBNull(oparam[1].Value) || oparam[1].Value.ToString().Trim() == "")
                    {
                        oRes.ResponseStatus = false;
                    }
                    else
                    {
                        oRes.NoteMasterID = oparam[1].Value.ToString();
                        oRes.ResponseStatus = true;
                    }
                }
                else
                {
                    oRes.ResponseStatus = false;
                }
                return oRes;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
        public DCI_InsertUCPTablesFromPCI_DI_Response DB_Save_UCPTablesFromPCI_DI(DCI_InsertUCPTablesFromPCI_DI_Request oReq)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[3];
            DCI_InsertUCPTablesFromPCI_DI_Response oRes = new DCI_InsertUCPTablesFromPCI_DI_Response();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                oparam[0] = oConn.GetINParameter("@RFQ_Id", oReq.RFQID, DbType.String);
                oparam[1] = oConn.GetOUTParameter("@NoteMasterID", 100, DbType.String);
                var Strsp = "";
                Strsp = PELRORIO_DBN.Instance().CommonDBName + "..usp_InsertUCPTablesFromPCI_DI";
                if (oConn.ExecuteStoredProc(Strsp, oparam))
                {
                    if (Convert.IsDBNull(oparam[1].Value) || oparam[1].Value.ToString().Trim() == "")
                    {
                        oRes.ResponseStatus = false;
                    }
                    else
                    {
                        oRes.NoteMasterID = oparam[1].Value.ToString();
                        oRes.ResponseStatus = true;
                    }
                }
                else
                {
                    oRes.ResponseStatus = false;
                }
                return oRes;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        /// <summary>
        /// Sends a DI RFQ rejection to usp_InsertUCPTablesFromPCI_DI_RejectRFQ with the note master
        /// id and both remarks.
        /// </summary>
        public DCI_InsertUCPTablesFromPCI_DI_Response DB_Save_UCPTablesFromPCI_DI_RejectRFQ(DCI_InsertUCPTablesFromPCI_DI_Request oReq)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[5];
            DCI_InsertUCPTablesFromPCI_DI_Response oRes = new DCI_InsertUCPTablesFromPCI_DI_Response();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                oparam[0] = oConn.GetINParameter("@RFQ_Id", oReq.RFQID, DbType.String);
                oparam[1] = oConn.GetINParameter("@NoteMasterID", oReq.NoteMasterID, DbType.String);
                oparam[2] = oConn.GetINParameter("@RM_Remark", oReq.RM_Remark, DbType.String);
                oparam[3] = oConn.GetINParameter("@Dealer_Remark",oReq.Dealer_Remark, DbType.String);
                oparam[4] = oConn.GetOUTParameter("@RejectionStatus", 100, DbType.String);
                var Strsp = "";
                Strsp = PELRORIO_DBN.Instance().CommonDBName + "..usp_InsertUCPTablesFromPCI_DI_RejectRFQ";
                if (oConn.ExecuteStoredProc(Strsp, oparam))
                {
                    // Success means only that @RejectionStatus came back non-blank. Its text is
                    // not examined, so any returned value counts as success.
                    if (Convert.IsDBNull(oparam[4].Value) || oparam[4].Value.ToString().Trim() == "")
                    {
                        oRes.ResponseStatus = false;
                    }
                    else
                    {
                        oRes.ResponseStatus = true;
                    }
                }
                else
                {                    
                    oRes.ResponseStatus = false;
                }
                return oRes;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }

        public CheckDuplicateDeal_Response DB_CheckDuplicateDeal(CheckDuplicateDeal_Request oReq)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[7];
            CheckDuplicateDeal_Response oRes = new CheckDuplicateDeal_Response();
            try
            {
                // Set to true up front; the only place it becomes false is when the procedure call
                // reports failure.
                oRes.ResponseStatus = true;
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CommonDBName);
                oparam[0] = oConn.GetINParameter("@LoginID", oReq.LoginID, DbType.String);
                oparam[1] = oConn.GetINParameter("@EntityID", oReq.EntityID, DbType.String);
                oparam[2] = oConn.GetINParameter("@ProductID", oReq.ProductID, DbType.String);
                oparam[3] = oConn.GetINParameter("@RFQID", oReq.RFQID, DbType.String);
                oparam[4] = oConn.GetOUTParameter("@isDuplicate", 100, DbType.String);
                // The message output allows up to 4000 characters, while the flag above allows
                // 100.
                oparam[5] = oConn.GetOUTParameter("@message", 4000, DbType.String);
                var Strsp = "";
                Strsp = PELRORIO_DBN.Instance().DCDDBName + "..usp_CheckPelroRioDuplicateOrderOnTrade";
                if (oConn.ExecuteStoredProc(Strsp, oparam))
                {
                    if (Convert.IsDBNull(oparam[4].Value) || oparam[4].Value.ToString().Trim() == "")
                    {
                        oRes.ResponseStatus = true;
                        oRes.isDuplicateDeal = false;
                    }
                    else
                    {
                        // Any flag that starts with 'Y', such as 'Y' or 'YES', marks a duplicate.
                        // StartsWith is case-sensitive here, so a lowercase 'y' counts as not a
                        // duplicate.
                        if (oparam[4].Value.ToString().StartsWith("Y"))
                        {
                            oRes.ResponseStatus = true;
                            oRes.isDuplicateDeal = true;
                            // @message is read without a DBNull check. DBNull.Value.ToString()
                            // yields an empty string, which then gets the default message below.
                            oRes.DuplicateDealMessage = oparam[5].Value.ToString();
                            if (oRes.DuplicateDealMessage.Trim() == "")
                            {
                                oRes.DuplicateDealMessage = "Duplicate deal detected. Recheck pricing parameters.";
                            }
                        }
                        else
                        {
                            oRes.ResponseStatus = true;
                            oRes.isDuplicateDeal = false;
                            oRes.DuplicateDealMessage = "";
                        }
                    }

                }
                else
                {
                    oRes.ResponseStatus = false;
                }
                return oRes;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }        
        }

        /// <summary>
        /// Amends the RM and dealer remarks for an RFQ and note master through usp_AmendRemarksPCI.
        /// oReq.Mode is passed on unchanged. Exceptions are rethrown.
        /// </summary>
        public DCI_AmendRemark_Response DB_AmendRMDealerRemark(DCI_AmendRemark_Request oReq)
        {
            IDbDataParameter[] oparam = new IDbDataParameter[6];
            DCI_AmendRemark_Response oRes = new DCI_AmendRemark_Response();
            try
            {
                oConn = PELRORIO_DB_FACTORY.CreateFactory().GetAccessor(DBN.CustomerDbName);
                oparam[0] = oConn.GetINParameter("@RFQ_Id", oReq.RFQID, DbType.String);
                oparam[1] = oConn.GetINParameter("@NoteMasterID", oReq.NoteMasterID, DbType.String);
                oparam[2] = oConn.GetINParameter("@Mode", oReq.Mode, DbType.String);
                oparam[3] = oConn.GetINParameter("@RMRemark", oReq.RMRemark, DbType.String);
                oparam[4] = oConn.GetINParameter("@DealerRemark", oReq.DealerRemark, DbType.String);
                oparam[5] = oConn.GetOUTParameter("@ResponseStatus", 100, DbType.String);
                var Strsp = "";
                Strsp = PELRORIO_DBN.Instance().CommonDBName + "..usp_AmendRemarksPCI";
                if (oConn.ExecuteStoredProc(Strsp, oparam))
                {
                    // As with the rejection call, any non-blank @ResponseStatus counts as success.
                    // DBNull or blank text gives false, and the actual value is not compared.
                    if (Convert.IsDBNull(oparam[5].Value) || oparam[5].Value.ToString().Trim() == "")
                    {
                        oRes.ResponseStatus = false;
                    }
                    else
                    {
                        oRes.ResponseStatus = true;
                    }
                }
                else
                {
                    oRes.ResponseStatus = false;
                }
                return oRes;

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                oConn = null;
                SQL = null;
            }
        }
    }
}

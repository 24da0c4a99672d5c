/*
 * Carries one RFS request as a plain class with no data-contract attributes. It holds identifiers,
 * user action and status, the deal's pair, currencies, amounts and rates, its trade, value, spot,
 * fixing and maturity dates, second-leg settlement details, and entity and login ids. Every member
 * but one is a string, so amounts and dates travel as text whose format the producer chooses.
 */
using PelroRio.Services.DataContracts;


using System.Linq;
using QuickFix;

namespace PelroRio.Services.DataContracts
{
    /// <summary>
    /// Contains details regarding RFS To send new request.
    /// Each fields are named with  Tag name for better understanding.
    /// These details are passed back and forth from FIX To SessionDirector
    /// </summary>
    public class RFSRequestContract
    {
        public string FPRD_RFQ_Request_ID { get; set; }

        public string FR_RFQ_ID { get; set; }

        public string FR_Time_Valid_Until { get; set; }

        public string FR_Product_Type { get; set; }

        public string User_Action { get; set; }

        public string User_Prompt { get; set; }

        public string Record_Status { get; set; }

        public string FR_Deal_Class { get; set; }

        public string FR_Deal_Product { get; set; }

        public string FR_Deal_Dir { get; set; }

        public string FR_Deal_Pair { get; set; }

        public string FR_Ccy1 { get; set; }

        public string FR_Ccy2 { get; set; }

        public string FR_Quoted_Ccy { get; set; }

        public string FR_Deal_Type_Code { get; set; }

        public string FR_Deal_Type { get; set; }

        /// <summary>
        /// The quoted amount sits beside both currency amounts. This class enforces no rule linking
        /// them, so the producer must set each one.
        /// </summary>
        public string FR_Quoted_Amt { get; set; }

        public string FR_Ccy1_Amt { get; set; }

        public string FR_Deal_Rate { get; set; }

        public string FR_Ccy2_Amt { get; set; }

        public string FR_Mkt_Spot { get; set; }

        public string FR_Mkt_Pts { get; set; }

        public string FR_Mkt_Fwd { get; set; }

        public string FR_Trade_Date { get; set; }

        public string FR_Value_Date { get; set; }

        public string FR_Spot_Date { get; set; }

        public string FR_Fixing_Date { get; set; }

        public string FR_Maturity_Date { get; set; }

        public string FR_DF_NDF_YN { get; set; }

        public string NDF_Fixing_Reference { get; set; }

        public string FR_DF_NDF_CCY { get; set; }

        /// <summary>
        /// The second settlement date and second quantity are plain strings; nothing ties them to
        /// the first-leg dates above.
        /// </summary>
        public string FR_Future_Settlement_Date1 { get; set; }

        public string FR_Future_Settlement_Date2 { get; set; }

        public string FR_Order_Qty2 { get; set; }

        public string LoginID { get; set; }

        public string FR_QuoteExpiryTime { get; set; }

        public string FR_EntityCode { get; set; }

        /// <summary>
        /// This is the only non-string member. It is a long that reads 0 when never set, which a
        /// reader cannot tell apart from an explicit zero.
        /// </summary>
        public long FR_Entity_ID { get; set; }

        public string FR_Login_ID { get; set; }

        public string FX_opt_Soft_Tenor { get; set; }

        public string FX_Opt_Far_Soft_Tenor { get; set; }
    }//End of RFSRequestContract
}//End of Namespace

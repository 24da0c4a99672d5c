using PelroRio.Services.DataContracts;


using System.Linq;
using QuickFix;

using System.Data.SqlClient;

namespace PelroRio.Services.DataContracts
{
    /// <summary>
    /// Contains details regarding Order to send new order
    /// Each fields are named with  Tag name for better understanding.
    /// These details are passed back and forth from FIX To SessionDirector
    /// </summary>
    public class RFSOrderContract
    {
        /// <summary>
        /// Not marked DataContract, so this class only moves between in-process layers and is never
        /// a WCF message.
        /// </summary>
        public string FPRD_RFQ_Request_ID { get; set; }

        public string Internal_Order_ID { get; set; }

        public string FPRD_Quote_ID { get; set; }

        public string FR_Product_Type { get; set; }

        public string FR_OrdType { get; set; }

        public string HandInstrument { get; set; }

        public string Symbol { get; set; }

        public string SecurityType { get; set; }

        public string Side { get; set; }

        /// <summary>
        /// Quantities and prices are strings and must be parsed before any arithmetic.
        /// </summary>
        public string OrderQty { get; set; }

        public string OrdType { get; set; }

        public string Currency { get; set; }

        public string TimeInForce { get; set; }

        public string FR_Deal_Type { get; set; }

        public string FPRD_FX_TradingSession_ID { get; set; }

        public string FR_Fixing_Date { get; set; }

        public string FPRD_Spot_Rate { get; set; }

        public string FR_Future_Settlement_Date1 { get; set; }

        public string FPRD_Offer_Price { get; set; }

        public string FPRD_Bid_Price { get; set; }

        /// <summary>
        /// Second settlement date and quantity, used only when the deal has a far leg.
        /// </summary>
        public string FR_Future_Settlement_Date2 { get; set; }

        public string FR_Order_Qty2 { get; set; }

        public string FR_DF_NDF_YN { get; set; }

        public string Price { get; set; }

        /// <summary>
        /// Far Price
        /// </summary>
        public string FarPrice { get; set; }

        public string NDF_Fixing_Reference { get; set; }

        public string FR_EntityCode { get; set; }

        public string RFQ_ID { get; set; }

        public string RFQ_Request_ID { get; set; }

        public string Price_Provider_ID { get; set; }

        public string External_Quote_ID { get; set; }

        public string Direction { get; set; }

        /// <summary>
        /// The only nullable numeric here; null means no near forward rate is known, which differs
        /// from a rate of zero.
        /// </summary>
        public double? NearForwardRate { get; set; }

        /// <summary>
        /// Value type, so an unset entity ID reads as 0 rather than null.
        /// </summary>
        public long FR_Entity_ID { get; set; }

        public string FR_Deal_Product { get; set; }

        /// <summary>
        /// Trade Date
        /// </summary>
        public string FR_Trade_Date { get; set; }

        public string FX_opt_Soft_Tenor { get; set; }

        public string FX_Opt_Far_Soft_Tenor { get; set; }
    }//End of Message Contract Class
}//End of Namespace

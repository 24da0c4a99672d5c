/*
 * Defines the WCF data contracts for the two blotter replies: one row type per trade for the
 * date-range query and one per order for the deal query. Every member is a string, so quantities,
 * prices and timestamps reach clients as text in whatever form the data layer produced.
 */
namespace PelroRio.Services.MarketLegBlotter.V47.DataContract
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DC_MarketLegBlotterDetails
    {
        [DataMember]
        public string Trade_Ref
        {
            get;
            set;
        }
        [DataMember]
        public string Broker_Counterparty_Name
        {
            get;
            set;
        }
        [DataMember]
        public string TypeAsset
        {
            get;
            set;
        }
        [DataMember]
        public string Security
        {
            get;
            set;
        }
        [DataMember]
        public string ISIN
        {
            get;
            set;
        }
        /// <summary>
        /// Quantity travels as text, so clients must parse it themselves if they need arithmetic.
        /// </summary>
        [DataMember]
        public string Filled_qty_Nominal
        {
            get;
            set;
        }
        [DataMember]
        public string Filled_at
        {
            get;
            set;
        }
        [DataMember]
        public string Code
        {
            get;
            set;
        }

    }

    [DataContract]
    public class DC_MarketLegBlotterOrderDetails
    {
        [DataMember]
        public string Trade_Ref
        {
            get;
            set;
        }
        [DataMember]
        public string Customer_Name
        {
            get;
            set;
        }  
        [DataMember]
        public string Security
        {
            get;
            set;
        }
        [DataMember]
        public string ISIN
        {
            get;
            set;
        }
        [DataMember]
        public string Filled_qty_Nominal
        {
            get;
            set;
        }
        /// <summary>
        /// Price and Deal_created_at are strings too; the contract enforces no numeric or date
        /// type.
        /// </summary>
        [DataMember]
        public string Price
        {
            get;
            set;
        }
        [DataMember]
        public string Deal_created_at
        {
            get;
            set;
        }
    }
}

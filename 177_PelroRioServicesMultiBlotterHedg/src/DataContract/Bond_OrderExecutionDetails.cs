/*
 * Carries the fill details of one executed bond order through a WCF data contract. Every field is
 * a string, so whoever reads it must parse the amounts, rates and dates.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MultiBlotterHedgeEntry.DataContract
{
   [DataContract]
    public class Bond_OrderExecutionDetails
    {
        /// <summary>
        /// No member sets Order, so the serializer writes these elements alphabetically by property
        /// name rather than in declaration order. Each wire name is the property name, so renaming
        /// a property breaks existing callers.
        /// </summary>
        [DataMember]
        public string Amount { get; set; }

        [DataMember]
        public string Filled_Status { get; set; }

        [DataMember]
        public string ExectutionTime { get; set; }

        [DataMember]
        public string YTM { get; set; }
        [DataMember]
        public string FXRAte { get; set; }
        [DataMember]
        public string ExOrderID { get; set; }
        [DataMember]
        public string Units { get; set; }
        [DataMember]
        public string CounterpartyID { get; set; }
        [DataMember]
        public string SettlDate { get; set; }
        [DataMember]
        public string FXOps { get; set; }
        [DataMember]
        public string TradeDate { get; set; }
        [DataMember]
        public string AccIntrst { get; set; }
        [DataMember]
        public string SettleAMt { get; set; }
        [DataMember]
        public string SettlAmtInAltCcy { get; set; }
        [DataMember]
        public string Price { get; set; }
        [DataMember]
        public string DealerPortfolio { get; set; }
        [DataMember]
        public string CPTYDealID { get; set; }
        [DataMember]
        public string Login { get; set; }
       
    }
}

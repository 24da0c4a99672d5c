/*
 * Carries one barrier-watch or infographics row back to JSON callers of the service. Every member
 * is a string data member, so amounts, prices, ratios and dates cross the wire as text, and any
 * numeric or date work must parse them first.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContract.WrapperPelriVo
{
    [DataContract]
    public class DC_BarrierWatch
    {
       

        /// <summary>
        /// The identifiers are strings as well. No member is typed, so the contract itself never
        /// rejects a value or converts it to another type.
        /// </summary>
        [DataMember]
        public string template_id { get; set; }

        [DataMember]
        public string note_master_ID { get; set; }

        [DataMember]
        public string trade_date { get; set; }

        [DataMember]
        public string Exchange { get; set; }

        [DataMember]
        public string Counterparty { get; set; }

        [DataMember]
        public string Exotic_Misc4 { get; set; }

        [DataMember]
        public string CheckFor { get; set; }

        [DataMember]
        public string Asset_type { get; set; }

        [DataMember]
        public string Product_Name { get; set; }

        [DataMember]
        public string C_Note_Barrier_PC { get; set; }

        [DataMember]
        public string NM_Sn_Code_All { get; set; }

        [DataMember]
        public string denomination_Ccy { get; set; }

        /// <summary>
        /// Nominal_Amount is text, like the price and ratio members below it. Sorting or summing on
        /// the client needs a conversion first, because string order puts "100" before "20".
        /// </summary>
        [DataMember]
        public string Nominal_Amount { get; set; }

        [DataMember]
        public string Maturity_Date { get; set; }

        [DataMember]
        public string IM_Fixing_Current { get; set; }

        [DataMember]
        public string KI_KO_MKT_PRICE { get; set; }

        [DataMember]
        public string Original_Price { get; set; }

        [DataMember]
        public string KI_KO_CURRENT_PRICE { get; set; }

        [DataMember]
        public string Ratio { get; set; }

        [DataMember]
        public string STATUS { get; set; }

        [DataMember]
        public string Product_Code { get; set; }
         /// <summary>
         /// AlertRatio and the members after it follow the same rule as the rest: a member left
         /// unset is serialized as JSON null, since DataMember keeps its default of emitting
         /// default values.
         /// </summary>
         [DataMember]
        public string AlertRatio { get; set; }

         [DataMember]
         public string At_Present_Value { get; set; }

         [DataMember]
         public string At_Trade_Value { get; set; }

         [DataMember]
         public string No_Of_Orders { get; set; }
    }
}

/*
 * Defines two shapes for an off-market exception rule: one whose members all carry a Str_ prefix,
 * and a save shape that adds three misc fields. Because the names differ between them, for example
 * Str_Currency_Pair versus Currency_pair, data contract serialization will not bind one shape to
 * the other, so values have to be copied field by field in code. Every value, including boundary,
 * priority and timestamps, travels as text, so parsing and range checks fall to the code that
 * fills or reads them.
 */
using System.Runtime.Serialization;

namespace PelroRio.Services.MarketServices.DataContract
{
    [DataContract]
    public class DCExceptionRuleOffMktControl
    {
        [DataMember]
        public string Str_ID { get; set; }
         [DataMember]
        public string Str_Pricing_component { get; set; }
         [DataMember]
        public string Str_Customer_Cover { get; set; }
         [DataMember]
        public string Str_Currency_Pair { get; set; }
         [DataMember]
        public string Str_Off_Market_basis { get; set; }
         [DataMember]
        public string Str_Priority { get; set; }
         /// <summary>
         /// A string, so a numeric boundary such as 0.5 arrives as the text "0.5" and is never
         /// checked here.
         /// </summary>
         [DataMember]
        public string Str_Off_Market_Boundary { get; set; }
         [DataMember]
        public string Str_Unit { get; set; }
         [DataMember]
        public string Str_Control_Level { get; set; }
         [DataMember]
        public string Str_Active { get; set; }
         [DataMember]
        public string Str_Remarks { get; set; }
         [DataMember]
        public string Str_Warning_Message { get; set; }
         [DataMember]
        public string Str_Created_By { get; set; }
         [DataMember]
        public string Str_Created_At { get; set; }
         [DataMember]
        public string Str_Updated_by { get; set; }
         [DataMember]
        public string Str_updated_at { get; set; }
    }


    [DataContract]
    public class DCSaveExceptionRuleOffMktControl
    {
        [DataMember]
        public string ID { get; set; }
        [DataMember]
        public string Pricing_component { get; set; }
        [DataMember]
        public string Currency_pair { get; set; }
        [DataMember]
        public string Off_market_basis { get; set; }
        [DataMember]
        public string Off_market_boundary { get; set; }
        [DataMember]
        public string Unit { get; set; }
        [DataMember]
        public string Control_level { get; set; }
        [DataMember]
        public string Remarks { get; set; }
        [DataMember]
        public string Warning_Message { get; set; }
        /// <summary>
        /// The misc fields have no counterpart in the Str_ class, so they are lost if a rule passes
        /// through that shape.
        /// </summary>
        [DataMember]
        public string misc_1 { get; set; }
        [DataMember]
        public string misc_2 { get; set; }
        [DataMember]
        public string misc_3 { get; set; }
        [DataMember]
        public string Created_by { get; set; }
        [DataMember]
        public string updated_by { get; set; }
        /// <summary>
        /// Timestamps are strings here, so their format is set only by whoever writes them.
        /// </summary>
        [DataMember]
        public string created_at { get; set; }
        [DataMember]
        public string updated_at { get; set; }
        [DataMember]
        public string Active { get; set; }
        [DataMember]
        public string Customer_Cover { get; set; }
        [DataMember]
        public string Priority { get; set; }
    }
}

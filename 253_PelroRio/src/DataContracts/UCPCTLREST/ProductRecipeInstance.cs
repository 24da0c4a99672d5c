/*
 * Carries one recipe instance as eight optional strings in fixed order; every value, counts and
 * ids included, travels as text, so callers parse any numbers themselves.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.UCPCTLREST;


namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class ProductRecipeInstance
    {
        /// <summary>
        /// A count held as a string; the serializer rejects neither an absent value nor a
        /// non-numeric one, and handling them is left to the code that parses it.
        /// </summary>
        [DataMember(Order = 1)]
        public string UBB_Child_Template_Count { get; set; }

        [DataMember(Order = 2)]
        public string UBB_Scheme_Id { get; set; }

        [DataMember(Order = 3)]
        public string UBB_BB_Template_Id { get; set; }

        [DataMember(Order = 4)]
        public string UBB_Action_Class { get; set; }

        [DataMember(Order = 5)]
        public string UBB_Rule_Level { get; set; }

        [DataMember(Order = 6)]
        public string UBB_Recipe_Type { get; set; }

        [DataMember(Order = 7)]
        public string UBB_ID { get; set; }

        [DataMember(Order = 8)]
        public string Template_code { get; set; }
    }
}

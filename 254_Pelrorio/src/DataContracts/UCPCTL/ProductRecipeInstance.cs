/*
 * Describes one recipe entry: scheme and template ids, an action class, rule level, recipe type,
 * its own id, a template code and three mode flags, serialized in Order 1 to 11.
 */
using System.Dynamic;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class ProductRecipeInstance
    {
        /// <summary>
        /// Because this is a string, the count is not parsed or checked here; callers must convert
        /// it.
        /// </summary>
        [DataMember(Order=1)]
        public string UBB_Child_Template_Count { get; set; }

        [DataMember(Order=2)]
        public string UBB_Scheme_Id { get; set; }

        [DataMember(Order=3)]
        public string UBB_BB_Template_Id { get; set; }

        [DataMember(Order=4)]
        public string UBB_Action_Class { get; set; }

        [DataMember(Order=5)]
        public string UBB_Rule_Level { get; set; }

        [DataMember(Order=6)]
        public string UBB_Recipe_Type { get; set; }

        [DataMember(Order=7)]
        public string UBB_ID { get; set; }

        [DataMember(Order = 8)]
        public string Template_code { get; set; }

         [DataMember(Order=9)]
        public string UBB_ROH_Mode { get; set; }
        [DataMember(Order=10)]
        public string UBB_UCPMode { get; set; }
        [DataMember(Order=11)]
        public string UBB_ManualMode_YN { get; set; }

    }
}

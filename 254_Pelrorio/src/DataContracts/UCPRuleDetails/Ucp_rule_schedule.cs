/*
 * Declares two string-only record shapes. One links an exchange name and a long name to a rule id.
 * The other pairs an index id and index code with a placeholder id and placeholder name. Order
 * sets the sequence of each.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UCPRuleDetails
{
    public class Rule_Shedule
    {
        [DataMember(Order = 1)]
        public string Exchange_Name { get; set; }

        [DataMember(Order = 2)]
        public string Long_Name { get; set; }

        [DataMember(Order = 3)]
        public string Rule_Id { get; set; }
    }

    public class UMAP_Index_Details
    {
        [DataMember(Order = 1)]
        public string IM_ID { get; set; }

        [DataMember(Order = 2)]
        public string IM_Index_Code { get; set; }

        [DataMember(Order = 3)]
        public string UASM_PlaceHolder_ID { get; set; }

        [DataMember(Order = 4)]
        public string UASM_PlaceHolder_Name { get; set; }
    }
}

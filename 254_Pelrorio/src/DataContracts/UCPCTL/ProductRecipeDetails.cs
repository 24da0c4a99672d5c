/*
 * Defines two contracts with no Order, so DataContractSerializer writes members in ordinal name
 * order. ProductRecipeDetails therefore emits UBB_Field_Type, UBB_Type, UBB_UDF_Parent,
 * UBB_UDF_Pointer and then UBB_UniqueKey_YN. ProductRecipeGroupDetails repeats the first three
 * names on its own, and all members are optional, defaulting to null.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class ProductRecipeDetails
    {
        [DataMember]
        public string UBB_UDF_Parent { get; set; }
        [DataMember]
        public string UBB_UDF_Pointer { get; set; }
        [DataMember]
        public string UBB_Field_Type { get; set; }
        [DataMember]
        public string UBB_Type { get; set; }
        [DataMember]
        public string UBB_UniqueKey_YN { get; set; }
    }

    [DataContract]
    public class ProductRecipeGroupDetails
    {
        [DataMember]
        public string UBB_UDF_Parent { get; set; }
        [DataMember]
        public string UBB_UDF_Pointer { get; set; }
        [DataMember]
        public string UBB_Field_Type { get; set; }
    }
}

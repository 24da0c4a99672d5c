/*
 * Declares two contracts whose three string members match in name and type; neither sets Order or
 * Name, so each writes its members alphabetically under the property names.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;
using PelroRio.Services.UCPCTLREST;

namespace PelroRio.DataContracts.UCPCTLREST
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

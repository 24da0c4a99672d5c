/*
 * Lists one template entry as seven string members pairing template and scheme identifiers and
 * names with two allocation fields.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

using PelroRio.NDLib.Core.Com;


namespace PelroRio.Services.Clientwiseportfolioholding
{
    [DataContract]
    public class DC_TemplateList
    {
        [DataMember]
        public string BA_Allocation { get; set; }
        [DataMember]
        public string Scheme_Name { get; set; }
        [DataMember]
        public string Scheme_Code { get; set; }
        [DataMember]
        public string Template_Code { get; set; }
        [DataMember]
        public string Template_Id { get; set; }
        [DataMember]
        public string Template_name { get; set; }
        [DataMember]
        public string BA_Allocationscheme { get; set; }

       
    }
}

/*
 * Data contract pairing a template's name and code; template_Name starts lowercase and that
 * spelling is its serialized name.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Selected_TemplateName
    {
        [DataMember]
        public string template_Name
        {
            get;
            set;
        }

        [DataMember]
        public string Template_Code
        {
            get;
            set;
        }
    }
}

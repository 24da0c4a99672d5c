/*
 * Data contract for one template list entry, linking a scheme code and alias to a template's long
 * id, name and code.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_TemplateNames
    {
        [DataMember]
        public string Scheme_Code
        {
            get;
            set;
        }
        /// <summary>
        /// The only numeric member; it is 0 when the message has no Template_Id.
        /// </summary>
        [DataMember]
        public long Template_Id
        {
            get;
            set;
        }
        [DataMember]
        public string Scheme_Alias
        {
            get;
            set;
        }

        [DataMember]
        public string Template_Name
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

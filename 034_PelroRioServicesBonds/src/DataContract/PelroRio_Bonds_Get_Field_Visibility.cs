/*
 * Data contract describing one field's display name, internal name and visibility flag, all
 * strings.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.Bonds.DataContract
{
    [DataContract]
    public class PelroRio_Bonds_Get_Field_Visibility
    {
        [DataMember]
        public string Field_Display_Name
        {
            get;
            set;
        }

        /// <summary>
        /// A plain string, so the contract accepts any text, not only Y or N.
        /// </summary>
        [DataMember]
        public string Field_Visible_YN
        {
            get;
            set;
        }

        [DataMember]
        public string Field_Name
        {
            get;
            set;
        }
    }
}

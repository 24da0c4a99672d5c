/*
 * Maps a field to a tab, together with its message, button and action texts, as six required
 * strings in order 1 to 6.
 */
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]
    public class FieldTabMapping
    {
        [DataMember(Order = 1, IsRequired = true)]
        public string UFTM_Field_Name { get; set; }

        [DataMember(Order = 2, IsRequired = true)]
        public string UFTM_Tab_Name { get; set; }

        [DataMember(Order = 3, IsRequired = true)]
        public string UFTM_Message_Text { get; set; }

        [DataMember(Order = 4, IsRequired = true)]
        public string UFTM_Button_Id { get; set; }

        [DataMember(Order = 5, IsRequired = true)]
        public string UFTM_action { get; set; }

        /// <summary>
        /// Unlike the other members, this one has no UFTM_ prefix, and because no Name is given,
        /// its wire name is exactly ValidateAction.
        /// </summary>
        [DataMember(Order = 6, IsRequired = true)]
        public string ValidateAction { get; set; }

    }
}

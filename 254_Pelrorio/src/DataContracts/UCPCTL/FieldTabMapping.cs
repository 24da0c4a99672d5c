/*
 * Pairs a field name with a tab name, together with a message text, button id, action and validate
 * action: six required strings written in Order 1 to 6.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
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

        [DataMember(Order = 6, IsRequired = true)]
        public string ValidateAction { get; set; }
    }
}

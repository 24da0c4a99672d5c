/*
 * Carries one mapping between a field and a tab: an id, field and tab names with their display
 * names, message text, button details, five spare Misc slots, audit fields, a template id and an
 * action string. Every member is a string, including UFTM_Created_At, so dates and ids pass
 * through as text without parsing. The class lacks a DataContract attribute, so the serializer
 * treats it as a plain type and picks its public read/write properties regardless of the
 * DataMember markers.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    public class FieldvsTabdtoResponse
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Field_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Display_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Tab_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Tab_Display_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Message_Text
        {
            get;
            set;
        }
        /// <summary>
        /// UFTM_Button_id and UFTM_Buttons are separate strings; nothing in this type ties one to
        /// the other or checks their format.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Button_id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Buttons
        {
            get;
            set;
        }
        /// <summary>
        /// Misc1 to Misc5 are untyped spare text slots with no meaning set here; their use is
        /// decided by the code that fills them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Misc1
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Misc2
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Misc3
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Misc4
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Misc5
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Active_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Created_By
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Created_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_Template_Id
        {
            get;
            set;
        }
        /// <summary>
        /// Keep the lowercase suffix: the member name is the serialized name, so changing its case
        /// changes the element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UFTM_action
        {
            get;
            set;
        }
    }
}

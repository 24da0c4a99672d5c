/*
 * Carries a custom tab record back to callers, with the same CT_ members as CustomTabFieldDTO plus
 * a clone field and a display name and field name pair. Unlike the DTO, every member is a string,
 * including the created and updated times, so the sender's text passes through unchanged and no
 * date parsing happens during deserialization. No DataContract attribute is applied, so the
 * serializer treats the type as plain and picks its public read/write properties rather than going
 * by the DataMember markers.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    public class CustomTabFieldResponse 
    {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_TabName
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_UCP_CloneOutward
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_ActiveYN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_CreatedBy
        {
            get;
            set;
        }
        /// <summary>
        /// This is a string, so an absent time arrives as null rather than DateTime.MinValue as in
        /// CustomTabFieldDTO; code moving values between the two types must convert.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_CreatedAt
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_TabId
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_Template_Id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string tab_type
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_UCP_CloneInward
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_Tab_Field_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_WebServicePath
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_UDF_Clone_Field
        {
            get;
            set;
        }

        /// <summary>
        /// These two members have no CT_ prefix, so their serialized names differ in style from the
        /// rest of the record and must be matched as spelled.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Display_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Field_Name
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_UpdatedBy
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_UpdatedAt
        {
            get;
            set;
        }
        /// <summary>
        /// The row limit is carried as text; nothing here checks that it is numeric.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_MaxRowCount
        {
            get;
            set;
        }

    }
}

/*
 * Holds one custom tab record for serialization: tab ids and names, an active flag, inward and
 * outward clone settings, a template id, a tab type, a field name, a web service path, a row limit
 * and audit users and times. Every value is a string except the two audit times, which are
 * DateTime. The class has no DataContract attribute, so the serializer treats it as a plain type
 * and picks its public read/write properties rather than going by the DataMember markers; here
 * both give the same set.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;
namespace PelroRio.DataContracts.UDFLayoutDesign
{
    public class CustomTabFieldDTO 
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
        public string CT_ActiveYN
        {
            get;
            set;
        }
        /// <summary>
        /// C# allows the blank line between this attribute and the property; the attribute still
        /// applies to CT_UCP_CloneOutward.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]

        public string CT_UCP_CloneOutward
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
        public string CT_UCP_CloneInward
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
        /// DateTime is a value type, so an unset CT_CreatedAt holds DateTime.MinValue rather than
        /// null; CustomTabFieldResponse carries the same member as a string.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CT_CreatedAt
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
        public string tab_type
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
        public string CT_UpdatedBy
        {
            get;
            set;
        }
        /// <summary>
        /// Also a DateTime, so an update time that was never set serializes as DateTime.MinValue.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CT_UpdatedAt
        {
            get;
            set;
        }
        /// <summary>
        /// The row limit is text; nothing here checks that it is numeric.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CT_MaxRowCount
        {
            get;
            set;
        }

    }
}

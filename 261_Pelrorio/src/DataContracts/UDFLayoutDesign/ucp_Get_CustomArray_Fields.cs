/*
 * Describes one custom array definition tied to a template: ids, tab name and caption, tab
 * sequence, inward and outward settings, active flag, audit fields, an XML clone field, a DB name,
 * an SP name, a primary key and a row limit. The two ids are long and the audit times DateTime, so
 * unset values arrive as 0 and DateTime.MinValue; everything else, including CA_TabSequence and
 * CA_MaxCustomRowCount, is a string. Members are opt-in through DataMember.
 */
using System;
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ucp_Get_CustomArray_Fields
    {

        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CA_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CA_Template_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_TabName
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_MainCaption
        {
            get;
            set;
        }
        /// <summary>
        /// The tab sequence is text, so sorting by it without parsing is lexical: for example "10"
        /// sorts before "9".
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_TabSequence
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_Inter_Inward
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_Inter_Outward
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_ActiveYN
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_CreatedBy
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CA_CreatedAt
        {
            get;
            set;
        }
        /// <summary>
        /// This is a plain string; the type neither parses nor checks its XML content.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_UCP_Clone_XML_Field
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_DB_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_SP_Name
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_Primary_Key
        {
            get;
            set;
        }
        /// <summary>
        /// The row limit is text; nothing here checks that it parses or is positive.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_MaxCustomRowCount
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CA_UpdatedBy
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DateTime CA_UpdatedAt
        {
            get;
            set;
        }

    }

}

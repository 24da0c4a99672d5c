/*
 * Holds one layout override mapping row: level, target value, layout code, active flag, id,
 * template id, application, creator, creation time, a WFM id and mode. Only ULOM_ID is numeric
 * (long, defaulting to 0); the rest, including the template id and creation time, are strings.
 */
using System.Data.SqlTypes;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.DataContracts.UDFLayoutDesign
{
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ucp_LayoutOverrideMapping_GetDefaultLogins

    {
        /// <summary>
        /// Level and target value are separate strings; this type does not check that they agree.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_Level
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_Target_Value
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_Layout_Code
        {
            get;
            set;
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_Active_YN
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ULOM_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_Template_Id
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_Application
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_Created_By
        {
            get;
            set;
        }
        /// <summary>
        /// Keep this spelling; the property name is the serialized name, so code reading the
        /// creation time must use ULOM_Cretaed_At exactly.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_Cretaed_At
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_WFM_ID
        {
            get;
            set;
        }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ULOM_Mode
        {
            get;
            set;
        }

    }

}

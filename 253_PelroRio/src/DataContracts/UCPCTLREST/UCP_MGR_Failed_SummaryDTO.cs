/*
 * Holds one failed-record entry with a long id, a long header id, six key strings, an active flag,
 * a creation stamp and five misc strings, all optional, with explicit wire names equal to the
 * property names.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace PelroRio.DataContracts.UCPCTLREST
{
    [DataContract]

    public class UCP_MGR_Failed_SummaryDTO
    {
        [DataMember(Order = 1, Name = "UMFC_ID")]
        public long UMFC_ID
        {
            get;
            set;
        }

        [DataMember(Order = 2, Name = "UMFC_Header_ID")]
        public long UMFC_Header_ID
        {
            get;
            set;
        }

        /// <summary>
        /// The keys are free text, and none is required, so a record may fill any subset of them.
        /// </summary>
        [DataMember(Order = 3, Name = "UMFC_Key1")]
        public String UMFC_Key1
        {
            get;
            set;
        }

        [DataMember(Order = 4, Name = "UMFC_Key2")]
        public String UMFC_Key2
        {
            get;
            set;
        }

        [DataMember(Order = 5, Name = "UMFC_Key3")]
        public String UMFC_Key3
        {
            get;
            set;
        }

        [DataMember(Order = 6, Name = "UMFC_Key4")]
        public String UMFC_Key4
        {
            get;
            set;
        }

        [DataMember(Order = 7, Name = "UMFC_Key5")]
        public String UMFC_Key5
        {
            get;
            set;
        }

        /// <summary>
        /// A single char flag; an absent value becomes '\0', since char is a value type.
        /// </summary>
        [DataMember(Order = 8, Name = "UMFC_Active_YN")]
        public char UMFC_Active_YN
        {
            get;
            set;
        }


        /// <summary>
        /// DateTime cannot be null, so an absent creation time deserializes as DateTime.MinValue.
        /// </summary>
        [DataMember(Order = 9, Name = "UMFC_Created_At")]
        public DateTime UMFC_Created_At
        {
            get;
            set;
        }

        [DataMember(Order = 10, Name = "UMFC_Created_by")]
        public String UMFC_Created_by
        {
            get;
            set;
        }

        [DataMember(Order = 11, Name = "UMFC_Misc1")]
        public String UMFC_Misc1
        {
            get;
            set;
        }

        [DataMember(Order = 12, Name = "UMFC_Misc2")]
        public String UMFC_Misc2
        {
            get;
            set;
        }

        [DataMember(Order = 13, Name = "UMFC_Misc3")]
        public String UMFC_Misc3
        {
            get;
            set;
        }

        [DataMember(Order = 14, Name = "UMFC_Misc4")]
        public String UMFC_Misc4
        {
            get;
            set;
        }

        [DataMember(Order = 15, Name = "UMFC_Misc5")]
        public String UMFC_Misc5
        {
            get;
            set;
        }


        /// <summary>
        /// Order 16 places this key last, after UMFC_Misc5, so on the wire it does not follow
        /// UMFC_Key1 to UMFC_Key5 even though it belongs with them by name.
        /// </summary>
        [DataMember(Order = 16, Name = "UMFC_Key6")]
        public String UMFC_Key6
        {
            get;
            set;
        }
    }
}

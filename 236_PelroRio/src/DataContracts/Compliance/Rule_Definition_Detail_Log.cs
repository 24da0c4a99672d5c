/*
 * Carries one audit row of a rule-definition detail as a WCF data contract. Every property is a
 * public auto-property marked [DataMember] with no Order, so DataContractSerializer writes them by
 * name in alphabetical order and adds no logic.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Compliance
{
    [DataContract]
    public class Rule_Definition_Detail_Log
    {
        [DataMember]
        public long RDD_AuditID
        {
            get;
            set;
        }

        /// <summary>
        /// RDD_ID is nullable, so a detail row without it round-trips as null. The non-nullable
        /// RDD_AuditID and RDD_Rule_ID stay at 0 when their elements are absent.
        /// </summary>
        [DataMember]
        public Nullable<long> RDD_ID
        {
            get;
            set;
        }

        [DataMember]
        public long RDD_Rule_ID
        {
            get;
            set;
        }

        [DataMember]
        public string Purpose_Code
        {
            get;
            set;
        }

        [DataMember]
        public string CCY_Pair
        {
            get;
            set;
        }

        [DataMember]
        public string Underlying_YN
        {
            get;
            set;
        }

        [DataMember]
        public string BS_Direction
        {
            get;
            set;
        }

        [DataMember]
        public string Tenor_Check
        {
            get;
            set;
        }

        [DataMember]
        public string Tenor_Type
        {
            get;
            set;
        }

        [DataMember]
        public string Deal_Event
        {
            get;
            set;
        }

        [DataMember]
        public string Active_YN
        {
            get;
            set;
        }

        [DataMember]
        public string RCM_Account_Display
        {
            get;
            set;
        }

        [DataMember]
        public string App_On_Swap
        {
            get;
            set;
        }

        [DataMember]
        public string Created_By
        {
            get;
            set;
        }

        /// <summary>
        /// Created_At is a string rather than a DateTime, so the serializer passes the text through
        /// unchanged and checks no date format.
        /// </summary>
        [DataMember]
        public string Created_At
        {
            get;
            set;
        }
    }
}

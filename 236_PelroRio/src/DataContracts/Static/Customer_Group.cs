/*
 * Carries one customer with its id, name, group, primary-pool flag and activation flag, plus
 * created, deleted and verified audit fields. It is a WCF data contract with no behaviour and no
 * member ordering.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static
{
    [DataContract]
    public class Customer_Group
    {
        /// <summary>
        /// CustomerId is a non-nullable long, so an absent element deserializes as 0.
        /// </summary>
        [DataMember]
        public long CustomerId
        {
            get;
            set;
        }

        [DataMember]
        public string CustomerName
        {
            get;
            set;
        }

        /// <summary>
        /// CreatedAt, DeletedAt and VerifiedAt are strings, so each can be null, and the serializer
        /// checks no date format on any of them.
        /// </summary>
        [DataMember]
        public string CreatedAt
        {
            get;
            set;
        }

        [DataMember]
        public string CreatedBy
        {
            get;
            set;
        }

        [DataMember]
        public string DeletedAt
        {
            get;
            set;
        }

        [DataMember]
        public string DeletedBy
        {
            get;
            set;
        }

        [DataMember]
        public string VerifiedAt
        {
            get;
            set;
        }

        [DataMember]
        public string VerifiedBy
        {
            get;
            set;
        }

        [DataMember]
        public string PrimaryPool_YN
        {
            get;
            set;
        }

        [DataMember]
        public string CustomerGroup
        {
            get;
            set;
        }

        [DataMember]
        public string CustomerActivationFlag
        {
            get;
            set;
        }
    }
}

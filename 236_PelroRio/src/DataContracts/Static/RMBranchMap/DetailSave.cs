/*
 * Carries one save row for the RM-branch mapping: a string Id and EntityID, a long SelectedValue,
 * the creator and a DateTime CreatedAt.
 */
using System;
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.RMBranchMap
{
    [DataContract]
    public class DetailSave
    {
        [DataMember]
        public string Id
        {
            get;
            set;
        }

        [DataMember]
        public string EntityID
        {
            get;
            set;
        }

        [DataMember]
        public long SelectedValue
        {
            get;
            set;
        }

        [DataMember]
        public string Createdby
        {
            get;
            set;
        }

        /// <summary>
        /// CreatedAt is a non-nullable DateTime, so it is DateTime.MinValue when the element is
        /// absent.
        /// </summary>
        [DataMember]
        public DateTime CreatedAt
        {
            get;
            set;
        }
    }
}

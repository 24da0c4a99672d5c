/*
 * Carries the deal numbers, an external reference, the entering user and a GUAction string for an
 * insert request; it holds no logic.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.CustomerGroup_Industry_Map
{
    [DataContract]
    public class Insert_CustGroup_Industry
    {
        [DataMember]
        public long DealNo
        {
            get;
            set;
        }

        /// <summary>
        /// DealNo and ParentRefDealsFx are non-nullable longs, so a missing value arrives as 0 and
        /// cannot be told apart from an explicit 0.
        /// </summary>
        [DataMember]
        public long ParentRefDealsFx
        {
            get;
            set;
        }

        [DataMember]
        public string ExternalReferenceNumber
        {
            get;
            set;
        }

        [DataMember]
        public string EnteredBy
        {
            get;
            set;
        }

        [DataMember]
        public string GUAction
        {
            get;
            set;
        }
    }
}

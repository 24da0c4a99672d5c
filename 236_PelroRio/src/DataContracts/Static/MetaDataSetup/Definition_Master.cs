/*
 * Pairs a numeric Id with a FieldName, written in that order by Orders 1 and 2; an absent Id
 * deserializes as 0.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.Static.MetaDataSetup
{
    [DataContract]
    public class Definition_Master
    {
        [DataMember(Order = 1)]
        public long Id
        {
            get;
            set;
        }

        [DataMember(Order = 2)]
        public string FieldName
        {
            get;
            set;
        }
    }
}

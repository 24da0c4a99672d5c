/*
 * Holds one required field name and value pair; if either element is missing, deserialization
 * fails.
 */
using System.Runtime.Serialization;

namespace PelroRio.DataContracts.UCPCTL
{
    [DataContract]
    public class UCPImportData
    {
        [DataMember(Order=1, IsRequired=true)]
        public string Field_Name
        {
            get;
            set;
        }

        [DataMember(Order = 2, IsRequired = true)]
        public string Field_Value
        {
            get;
            set;
        }

    }
}

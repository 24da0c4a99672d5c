/*
 * A WCF data contract with a flag and a text value, each exposed as a serialized member; new
 * instances start with true and "Hello ".
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace PelroRio.Services.CustomerGroupPermission
{
    [DataContract]
    public class CompositeType
    {
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
}

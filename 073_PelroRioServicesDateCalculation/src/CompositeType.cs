/*
 * Serializable data contract carrying a flag and a string; a new instance starts with true and
 * "Hello ", which GetDataUsingDataContract reads and extends.
 */
using PelroRio.Services.Date_Calculation;

namespace PelroRio.Services.Date_Calculation
{
    using System.Runtime.Serialization;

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
